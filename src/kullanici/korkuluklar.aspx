<%@ Page Title="Korkuluklar" Language="C#" MasterPageFile="~/kullanici/index.Master" AutoEventWireup="true" CodeBehind="korkuluklar.aspx.cs" Inherits="cyroVio.kullanici.korkuluklar" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate><img src='<%# Eval("korkulukResim") %>' alt="" /></ItemTemplate>
    </asp:Repeater>
</asp:Content>
