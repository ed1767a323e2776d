using LinqToSqlGaltanor;
using LinqToSqlGaltanor.Services;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GridViewTestProject
{
    public partial class GridNoCodePageForm : System.Web.UI.Page
    {
        /// <summary>
        /// Never read; paging takes its index from the grid event instead.
        /// </summary>
        private int currentIndex = 1;

        private int pageSize = 5;

        private CourserService courseService = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Bind only on the first request; later postbacks rebind through the paging handler.
            if (!IsPostBack)
            {
                courseService = new CourserService();

                var listSource = courseService.FindAllList();

                // An empty result still binds, so the grid shows no rows after the alert.
                if(listSource.Count==0)
                {
                    MessageBox.Show("没有数据了！");
                }

                gridViewCourse.DataSource = listSource;

                gridViewCourse.DataBind();
            }
        }

        private void BindSource(int pageIndex)
        {
            courseService = new CourserService();

            var listSource = courseService.FindList(pageIndex, pageSize);

            if(listSource.Count==0)
            {
                MessageBox.Show("没有数据了！");
            }

            gridViewCourse.DataSource = listSource;

            gridViewCourse.DataBind();
        }

        protected void gridViewCourse_PageIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid does not change pages by itself here; FindList counts pages from 1, so the
        /// grid's zero-based index is passed on one higher.
        /// </summary>
        protected void gridViewCourse_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            BindSource(e.NewPageIndex + 1);
        }
    }
}
