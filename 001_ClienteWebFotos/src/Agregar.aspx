<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Agregar.aspx.cs" Inherits="ClienteWebFotos.Agregar" %>
<!DOCTYPE html>
<html>
<head>
    <title>Agregar foto</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Archivo: <asp:FileUpload ID="fuFichero" runat="server" />
            <asp:Label ID="etErrFichero" runat="server" /> <asp:Label ID="etMsjFichero" runat="server" /></p>
        <p>Nombre: <asp:TextBox ID="ctNombre" runat="server" /> <asp:Label ID="etErrNombre" runat="server" /></p>
        <p>Autor: <asp:TextBox ID="ctAutor" runat="server" /> <asp:Label ID="etErrAutor" runat="server" /></p>
        <p>Descripción: <asp:TextBox ID="ctDescripcion" runat="server" /></p>
        <asp:Button ID="btAgregar" runat="server" Text="Agregar" OnClick="btAgregar_Click" />
    </form>
</body>
</html>
