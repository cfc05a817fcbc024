<%@ Page Title="Merdivenler" Language="C#" MasterPageFile="~/kullanici/index.Master" AutoEventWireup="true" CodeBehind="merdivenler.aspx.cs" Inherits="cyroVio.kullanici.merdivenler" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="rptrProducts" runat="server">
        <ItemTemplate>
            <div><img src='<%# Eval("merdivenResim") %>' alt="" /> <span><%# Eval("kod") %></span></div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
