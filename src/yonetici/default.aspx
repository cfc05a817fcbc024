<%@ Page Title="Yönetici Girişi" Language="C#" MasterPageFile="~/yonetici/admin.Master" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="cyroVio.yonetici._default" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Kullanıcı adı: <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
    Şifre: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password"></asp:TextBox>
    <asp:Button ID="Button1" runat="server" Text="Giriş" OnClick="Button1_Click" />
    <asp:Label ID="Label1" runat="server"></asp:Label>
</asp:Content>
