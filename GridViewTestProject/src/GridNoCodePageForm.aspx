<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GridNoCodePageForm.aspx.cs" Inherits="GridViewTestProject.GridNoCodePageForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>GridNoCodePageForm</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gridViewCourse" runat="server" AllowPaging="true" PageSize="5"
            OnPageIndexChanging="gridViewCourse_PageIndexChanging" OnPageIndexChanged="gridViewCourse_PageIndexChanged" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Cno" HeaderText="Cno" />
                <asp:BoundField DataField="Name" HeaderText="Name" />
                <asp:BoundField DataField="Money" HeaderText="Money" />
                <asp:BoundField DataField="Time" HeaderText="Time" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
