<%@ Page Title="Referanslar" Language="C#" MasterPageFile="~/yonetici/admin.Master" AutoEventWireup="true" CodeBehind="referansDuzenleme.aspx.cs" Inherits="cyroVio.yonetici.referansduzen" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="Button2" runat="server" Text="Ekle" OnClick="Button2_Click" />
    <asp:Button ID="Button3" runat="server" Text="Eklemeyi Gizle" OnClick="Button3_Click" />
    <asp:Panel ID="Panel1" runat="server" Visible="false">
        Resim: <asp:FileUpload ID="fu_makaleDosya" runat="server" />
        İsim: <asp:TextBox ID="TextBox2" runat="server"></asp:TextBox>
        <asp:Button ID="Button4" runat="server" Text="Kaydet" OnClick="Button4_Click" />
    </asp:Panel>
    <asp:Button ID="Button1" runat="server" Text="Listele" OnClick="Button1_Click" />
    <asp:Button ID="Button5" runat="server" Text="Listeyi Gizle" OnClick="Button5_Click" />
    <asp:Panel ID="Panel2" runat="server">
        <asp:DataList ID="DataList1" runat="server">
            <ItemTemplate>
                <img src='<%# Eval("referansResim") %>' alt="" width="200" /> <%# Eval("referansisim") %>
                <a href='referansDuzenleme.aspx?islem=degistir&amp;referansID=<%# Eval("referansID") %>'>Değiştir</a>
                <a href='referansDuzenleme.aspx?islem=sil&amp;referansID=<%# Eval("referansID") %>'>Sil</a>
            </ItemTemplate>
        </asp:DataList>
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server">
        Yeni resim: <asp:FileUpload ID="fuDosya" runat="server" />
        İsim: <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
        <asp:Button ID="Button7" runat="server" Text="Değiştir" OnClick="Button7_Click" />
    </asp:Panel>
</asp:Content>
