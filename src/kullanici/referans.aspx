<%@ Page Title="Referanslar" Language="C#" MasterPageFile="~/kullanici/index.Master" AutoEventWireup="true" CodeBehind="referans.aspx.cs" Inherits="cyroVio.kullanici.referans" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <div><img src='<%# Eval("referansResim") %>' alt="" /> <span><%# Eval("referansisim") %></span></div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
