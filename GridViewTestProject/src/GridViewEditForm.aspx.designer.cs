namespace GridViewTestProject
{
    public partial class GridViewEditForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView gridViewCourse;
    }
}
