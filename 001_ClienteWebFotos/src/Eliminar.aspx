<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Eliminar.aspx.cs" Inherits="ClienteWebFotos.Eliminar" %>
<!DOCTYPE html>
<html>
<head>
    <title>Eliminar foto</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Foto:</p>
        <asp:ListBox ID="lsNombres" runat="server" DataSourceID="SqlDataSource1" DataTextField="nombre" DataValueField="foto" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:cc_fotos %>"
            ProviderName="<%$ ConnectionStrings:cc_fotos.ProviderName %>" SelectCommand="SELECT foto, nombre FROM album" />
        <p><asp:Button ID="btEliminar" runat="server" Text="Eliminar" OnClick="btEliminar_Click" /></p>
    </form>
</body>
</html>
