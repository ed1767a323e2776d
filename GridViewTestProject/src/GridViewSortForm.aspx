<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GridViewSortForm.aspx.cs" Inherits="GridViewTestProject.GridViewSortForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>GridViewSortForm</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gridViewCourse" runat="server" AllowSorting="true" OnSorting="gridViewCourse_Sorting" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Sno" HeaderText="Sno" SortExpression="Sno" />
                <asp:BoundField DataField="Name" HeaderText="Name" />
                <asp:BoundField DataField="BeginStudt" HeaderText="BeginStudt" />
                <asp:BoundField DataField="Age" HeaderText="Age" SortExpression="Age" />
                <asp:BoundField DataField="Road" HeaderText="Road" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
