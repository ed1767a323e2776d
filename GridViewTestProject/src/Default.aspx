<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="GridViewTestProject._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>GridView</title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="GridNoCodePageForm.aspx">GridNoCodePageForm</a><br />
        <a href="GridViewEditForm.aspx">GridViewEditForm</a><br />
        <a href="GridViewSortForm.aspx">GridViewSortForm</a>
    </form>
</body>
</html>
