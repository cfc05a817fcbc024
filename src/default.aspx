<%@ Page Title="Anasayfa" Language="C#" MasterPageFile="~/kullanici/index.Master" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="cyroVio._default" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate><img src='<%# Eval("indexResim") %>' alt="" /></ItemTemplate>
    </asp:Repeater>
</asp:Content>
