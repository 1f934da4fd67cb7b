<%@ Application Codebehind="Global.asax.cs" Inherits="ClienteWebFotos.Global" %>
