/*
 * Lists students in a grid and lets a row be edited, saved or deleted through StudentService, with
 * the grid rebound after each action. BindSource reloads the whole list and sets Sno as the data
 * key. Delete reads that key by row index, and update reads it from the event keys. EditIndex
 * decides which row shows editors: RowEditing sets it, and updating or canceling resets it before
 * rebinding. The grid is bound only on the first load; later postbacks rebind inside each handler.
 */
using LinqToSqlGaltanor.Services;
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LinqToSqlGaltanor;

namespace GridViewTestProject
{
    public partial class GridViewEditForm : System.Web.UI.Page
    {
        StudentService studentService = new StudentService();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                BindSource();
            }
        }

        protected void gridViewCourse_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            if (studentService == null)
                studentService = new StudentService();

            // DataKeys holds one Sno per bound row only because BindSource sets DataKeyNames, and
            // RowIndex selects the clicked row's entry.
            var sno = gridViewCourse.DataKeys[e.RowIndex].Value.ToString();

            var currStuModel = studentService.GetById(sno);

            studentService.Delete(currStuModel);

            MessageBox.Show("删除成功");

            BindSource();
        }

        protected void gridViewCourse_RowEditing(object sender, GridViewEditEventArgs e)
        {
            if (studentService == null)
                studentService = new StudentService();

            gridViewCourse.EditIndex = e.NewEditIndex;

            BindSource();
        }

        protected void gridViewCourse_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            if (studentService == null)
                studentService = new StudentService();

            // An emptied cell arrives as an empty string, which stores NULL.
            var values = e.NewValues;

            var name = (string)values["Name"];

            var student = new Student();
            student.Sno = e.Keys["Sno"].ToString();
            student.Name = string.IsNullOrEmpty(name) ? null : name;
            // NullableConverter gives null for an empty string and parses any other text, so a
            // cleared date, age or road cell is saved as null rather than failing to convert.
            student.BeginStudt = (DateTime?)new NullableConverter(typeof(DateTime?)).ConvertFrom(values["BeginStudt"]);
            student.Age = (int?)new NullableConverter(typeof(int?)).ConvertFrom(values["Age"]);
            student.Road = (decimal?)new NullableConverter(typeof(decimal?)).ConvertFrom(values["Road"]);

            studentService.Update(student);

            // Setting -1 leaves edit mode, so the following rebind shows every row read-only
            // again.
            gridViewCourse.EditIndex = -1;

            BindSource();
        }

        protected void gridViewCourse_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            if (studentService == null)
                studentService = new StudentService();

            gridViewCourse.EditIndex = -1;

            BindSource();
        }



        private void BindSource()
        {
            if (studentService == null)
                studentService = new StudentService();

            var listSource = studentService.FindAllList();

            gridViewCourse.DataSource = listSource;

            gridViewCourse.DataKeyNames = new string[] { "Sno" };

            gridViewCourse.DataBind();
        }
    }
}
