using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Sandough;
using Xunit;

// The grid jobs that run without SQL Server: the grid settings dialog (frmgridxsetting, opened by a
// right click on the sale and report grids) saving a grid's layout, which b1's Pause key resets and
// b1's load reads back, and turning on the grid's filter row; and main.get_data_with_sort, which hands
// report_cur_pay_close the rows to print.
public class JanusJobsTests
{
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    // A shown grid bound to goods whose captions are Persian, except "Price".
    static GridEX ShowGrid(Form host)
    {
        var dt = new DataTable();
        dt.Columns.Add("id", typeof(int)).Caption = "کد";
        dt.Columns.Add("name", typeof(string)).Caption = "نام کالا";
        dt.Columns.Add("price", typeof(decimal)).Caption = "Price";
        dt.Rows.Add(1, "شیر", 12m);
        dt.Rows.Add(2, "نان", 5m);
        dt.Rows.Add(3, "آب", 8m);
        var grid = new GridEX { Name = "dg_SelectedGoods", Dock = DockStyle.Fill };
        host.Controls.Add(grid);
        host.Show();
        grid.DataSource = dt;
        Application.DoEvents();
        return grid;
    }

    static string[] ShownNames(GridEX grid) =>
        grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["name"].Value).ToArray();

    [Fact]
    public void SettingsDialogSavesTheLayoutThatResetDropsAndLoadBringsBack()
    {
        File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "GridEX", "JanusJobsTests_b1.dg_SelectedGoods.layout"));
        using (var host = new Form { Name = "JanusJobsTests_b1" })
        {
            GridEX grid = ShowGrid(host);
            grid.LoadComponentSettings();   // nothing saved yet: the layout stays as it is
            Assert.True(grid.RootTable.Columns[1].Visible);
            using (var dlg = new frmgridxsetting(grid))
            {
                dlg.Show();
                TreeView tree = Field<TreeView>(dlg, "trv1");
                // Only the non-Latin captions are listed; "Price" gets no node.
                Assert.Equal(new[] { "کد", "نام کالا" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text });
                Assert.Equal(2, tree.Nodes.Count);

                tree.Nodes[1].Checked = false;              // hides "name" at once
                Field<CheckBox>(dlg, "cb1").Checked = true;  // automatic filter
                Assert.False(grid.RootTable.Columns[1].Visible);
                Field<Button>(dlg, "btnSave").PerformClick();
            }

            grid.ResetComponentSettings();
            Assert.True(grid.RootTable.Columns[1].Visible);
            Assert.Equal(FilterMode.None, grid.FilterMode);

            grid.LoadComponentSettings();
            Assert.False(grid.RootTable.Columns[1].Visible);
            Assert.True(grid.RootTable.Columns[0].Visible);
            Assert.Equal(FilterMode.Automatic, grid.FilterMode);
        }
    }

    // Cancel in a colour dialog keeps the grid's colour, and Ok after Reset keeps the reset colours.
    [Fact]
    public void SettingsDialogKeepsTheColourOnCancelAndTheDefaultsAfterReset()
    {
        using (var host = new Form { Name = "JanusJobsTests_colours" })
        {
            GridEX grid = ShowGrid(host);
            Color text = grid.RowFormatStyle.ForeColor, back = grid.RowFormatStyle.BackColor;
            grid.RowFormatStyle.BackColor = Color.Yellow;
            using (var dlg = new frmgridxsetting(grid))
            {
                dlg.Show();
                // The colour dialog is closed as its Cancel would close it.
                Ui.Boxes(() => Ui.Click(Field<Button>(dlg, "btnFontColor")), f => f.GetType().DeclaringType == typeof(CommonDialog));
                Ui.Click(Field<Button>(dlg, "btnOk"));
                Assert.Equal(text, grid.RowFormatStyle.ForeColor);

                Ui.Click(Field<Button>(dlg, "btnReset"));
                Ui.Click(Field<Button>(dlg, "btnOk"));
                Assert.Equal(back, grid.RowFormatStyle.BackColor);
            }
        }
    }

    // The filter row chosen in the dialog: a box per column; typing keeps the rows whose text holds it.
    [Fact]
    public void FilterRowChosenInTheSettingsDialogFiltersTheRows()
    {
        using (var host = new Form { Name = "JanusJobsTests_filter" })
        {
            GridEX grid = ShowGrid(host);
            using (var dlg = new frmgridxsetting(grid))
            {
                dlg.Show();
                CheckBox filterRow = Field<CheckBox>(dlg, "cb1");
                filterRow.Checked = true;
                TextBox[] boxes = grid.Controls.OfType<TextBox>().ToArray();
                Assert.Equal(3, boxes.Length);
                boxes[1].Text = "ن";
                Assert.Equal(new[] { "نان" }, ShownNames(grid));
                boxes[1].Text = "";
                boxes[2].Text = "8";
                Assert.Equal(new[] { "آب" }, ShownNames(grid));

                filterRow.Checked = false;
                Assert.Empty(grid.Controls.OfType<TextBox>());
                Assert.Equal(3, grid.Rows.Count);
            }
        }
    }

    // The printed report takes the rows in the order the grid shows them after a sort by a caption
    // click, with the grid's captions and an empty caption for a hidden column.
    [Fact]
    public void DataWithSortFollowsTheGridsSortAndCaptions()
    {
        using (var host = new Form { Name = "JanusJobsTests_report" })
        {
            GridEX grid = ShowGrid(host);
            grid.Sort(grid.Columns["price"], ListSortDirection.Descending);
            grid.RootTable.Columns[0].Visible = false;
            string[] shown = ShownNames(grid);
            Assert.Equal(new[] { "شیر", "آب", "نان" }, shown);

            DataTable rows = main.get_data_with_sort(grid);

            Assert.Equal(shown, rows.Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToArray());
            Assert.Equal("", rows.Columns["id"].Caption);
            Assert.Equal("نام کالا", rows.Columns["name"].Caption);
        }
    }
}
