/*
 * Shows students in a grid sorted by a column and direction kept in ViewState across postbacks.
 * The first load starts with Sno ascending. Clicking the current column flips the direction, while
 * clicking another column switches to it and keeps the existing direction. Bind passes both values
 * to FindAllList and rebinds.
 */
using LinqToSqlGaltanor;
using LinqToSqlGaltanor.Services;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GridViewTestProject
{
    public partial class GridViewSortForm : System.Web.UI.Page
    {
        StudentService studentService = new StudentService();

        protected void Page_Load(object sender, EventArgs e)
        {
            if(!this.IsPostBack)
            {
                this.ViewState["SortOrder"] = "Sno";

                this.ViewState["OrderDire"] = "ASC";

                Bind();
            }
        }

        protected void gridViewCourse_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Example: sorted by Sno ASC, clicking Sno gives Sno DESC, and then clicking Name
            // gives Name DESC.
            if(this.ViewState["SortOrder"].ToString() == e.SortExpression)
            {
                if (this.ViewState["OrderDire"].ToString() == "DESC")
                    this.ViewState["OrderDire"] = "ASC";
                else this.ViewState["OrderDire"] = "DESC";
            }
            else
            {
                this.ViewState["SortOrder"] = e.SortExpression;
            }

            Bind();
        }

        private void Bind()
        {
            if (studentService == null)
                studentService = new StudentService();

            var listSource = studentService.FindAllList(this.ViewState["SortOrder"].ToString(),
                this.ViewState["OrderDire"].ToString());

            gridViewCourse.DataSource = listSource;

            gridViewCourse.DataKeyNames = new string[] { "Sno" };

            gridViewCourse.DataBind();
        }
    }
}
