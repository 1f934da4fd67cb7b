<%@ WebService Language="C#" Class="ServicioWebNotas.ServWebNotas" %>
