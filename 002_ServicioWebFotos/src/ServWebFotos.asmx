<%@ WebService Language="C#" Class="ServicioWebFotos.ServWebFotos" %>
