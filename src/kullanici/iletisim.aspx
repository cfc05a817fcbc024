<%@ Page Title="İletişim" Language="C#" MasterPageFile="~/kullanici/index.Master" AutoEventWireup="true" CodeBehind="iletisim.aspx.cs" Inherits="cyroVio.kullanici.iletisim" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>İletişim</h1>
</asp:Content>
