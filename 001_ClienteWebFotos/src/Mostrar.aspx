<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mostrar.aspx.cs" Inherits="ClienteWebFotos.Mostrar" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Álbum de fotos</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Agregar.aspx">Agregar foto</a> | <a href="Eliminar.aspx">Eliminar foto</a></p>
        <asp:DataList ID="DataList1" runat="server" DataSourceID="SqlDataSource1">
            <ItemTemplate>
                <asp:Image ID="Image1" runat="server" ImageUrl='<%# Url + Eval("foto") %>' /><br />
                Nombre: <asp:Label ID="nombreLabel" runat="server" Text='<%# Eval("nombre") %>' /><br />
                Autor: <asp:Label ID="autorLabel" runat="server" Text='<%# Eval("autor") %>' /><br />
                Descripción: <asp:Label ID="descripcionLabel" runat="server" Text='<%# Eval("descripcion") %>' />
            </ItemTemplate>
        </asp:DataList>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:cc_fotos %>"
            ProviderName="<%$ ConnectionStrings:cc_fotos.ProviderName %>" SelectCommand="SELECT foto, nombre, autor, descripcion FROM album" />
    </form>
</body>
</html>
