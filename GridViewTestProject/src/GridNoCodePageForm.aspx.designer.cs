namespace GridViewTestProject
{
    public partial class GridNoCodePageForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView gridViewCourse;
    }
}
