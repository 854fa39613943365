/*
 * Runs one part of the toolkit from the command line, or shows the widgets in a window. Main
 * checks the url, zip and sql options in that order and runs only the first one present. It blocks
 * on that result and turns success into exit code 0 and failure into 1. With none of them, Window
 * builds an in-memory clinic data set and a matching object list. It lays each widget out beside a
 * caption and an error label, and wires the location choice to filter both physician lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommandLineParser;
using FileDownloader;
using FileExtractor;
using MySql19;
using xLabShared;
using xWidgets;

// Starts each part of the toolkit on the options given:
//   -url=... -to=...    download a file          -zip=... -to=...    extract an archive
//   -server=... -database=... -user=... -password=... -sql=...    run a statement
//   no option           open a window with every control
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // Keys come back without the "-" mark, so "-url=..." is read as options["url"]; a flag
        // given with no value reads "true".
        var options = CommandLineParse.ParseCmdLine(args, "-");
        if (options.ContainsKey("url"))
        {
            // StartDownload returns a task of bool, and .Result blocks Main until it ends; the
            // callback prints each progress report with the bytes received so far and the total.
            bool done = new Downloader().StartDownload(options["url"], options["to"], CancellationToken.None, TimeSpan.FromMinutes(1),
                (state, received, total) => Console.WriteLine("{0} {1}/{2}", state, received, total)).Result;
            Thread.Sleep(100); // lets the last progress line, posted to the pool, print first
            Console.WriteLine(done ? "downloaded" : "download failed");
            return done ? 0 : 1;
        }
        if (options.ContainsKey("zip"))
        {
            bool done = new ExtractFile().ExtractAsync(options["zip"], options["to"], (state, percent) => Console.WriteLine("{0} {1}%", state, percent)).Result;
            Console.WriteLine(done ? "extracted" : "extract failed");
            return done ? 0 : 1;
        }
        if (options.ContainsKey("sql"))
        {
            // The four connection options go into a MySQL connection string with SSL turned off;
            // per the tests the constructor opens the connection and throws if it is refused.
            var db = new xMySql(string.Format("Server={0};Database={1};Uid={2};Pwd={3};SslMode=Disabled",
                options["server"], options["database"], options["user"], options["password"]));
            // As the tests show, dtQuery reports a failing statement through dbError and
            // dbstrError, which the lines below read, rather than by throwing.
            DataTable rows = db.dtQuery(options["sql"]);
            if (db.dbError)
                Console.WriteLine(db.dbstrError);
            foreach (DataRow row in rows.Rows)
                Console.WriteLine(string.Join("\t", row.ItemArray));
            db.Disconnect();
            return db.dbError ? 1 : 0;
        }
        Application.Run(Window());
        return 0;
    }

    static Form Window()
    {
        // The table and column names here (Locations, Physicians, and PhyToLoc with LocID and
        // PhyID) match the ones the list tests give the combo boxes, so filtering by location
        // works on this data.
        var data = new DataSet();
        var locations = data.Tables.Add("Locations");
        locations.Columns.Add("ID", typeof(int));
        locations.Columns.Add("Name");
        locations.Rows.Add(1, "North clinic");
        locations.Rows.Add(2, "South clinic");
        var physicians = data.Tables.Add("Physicians");
        physicians.Columns.Add("ID", typeof(int));
        physicians.Columns.Add("Name");
        var links = data.Tables.Add("PhyToLoc");
        links.Columns.Add("LocID", typeof(int));
        links.Columns.Add("PhyID", typeof(int));
        var list = new List<PHYSICIANS>();
        // Each tuple is a physician's ID, name and one location. Dr Cole (30) at location 1, for
        // example, adds a Physicians row, a PhyToLoc row (1, 30) and a PHYSICIANS object with one
        // PHY2LOC, so the table-bound and object-bound lists hold the same people.
        foreach (var (id, name, place) in new[] { (10, "Dr Adams", 1), (20, "Dr Baker", 2), (30, "Dr Cole", 1) })
        {
            physicians.Rows.Add(id, name);
            links.Rows.Add(place, id);
            list.Add(new PHYSICIANS { PhysicianId = id, Name = name, phy2loc = { new PHY2LOC { locId = place } } });
        }

        var form = new Form { Text = "Toolkit example", Width = 900, Height = 720 };
        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true };
        form.Controls.Add(table);
        // Each call fills one row of the three-column table with a caption, the control and a
        // note; a null note becomes an empty label so the next caption still lands in the first
        // column.
        Action<string, Control, Control> add = (caption, control, note) =>
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true });
            table.Controls.Add(control);
            table.Controls.Add(note ?? new Label());
        };
        // Builds a red label that shows what read returns each time the box raises Validated, that
        // is, after the user leaves it.
        Func<Control, Func<string>, Label> error = (box, read) =>
        {
            var label = new Label { AutoSize = true, ForeColor = System.Drawing.Color.Red };
            box.Validated += (s, e) => label.Text = read();
            return label;
        };

        var location = new LocationComboBoxEx { DataSource = new BindingSource(data, "Locations"), DisplayMember = "Name", Width = 200 };
        var physician = new PhysicianComboBoxEx { DataSource = new BindingSource(data, "Physicians"), DisplayMember = "Name", Width = 200 };
        var generic = new GenericComboBoxEx { DataSource = new BindingSource(data, "Physicians"), DisplayMember = "Name", FieldIdx = "ID", Width = 200 };
        var physicianList = new PhysiciansComboBox { Width = 200 };
        physicianList.initialize(list, "Name", "PhysicianId", "40;160");
        location.SelectedValueChanged += (s, e) =>
        {
            // With no location row chosen the id is -1, which both Filter methods take as showing
            // every physician.
            int id = location.SelectedRow == null ? -1 : (int)location.SelectedRow["ID"];
            physician.Filter(id);
            physicianList.Filter(id);
        };
        var items = new AddRemoveItems();
        items.initializeControl("Available", "Chosen", "Physicians to notify");
        foreach (var p in list)
            items.AddToSource(p.Name, p);
        var checkedList = new xCheckedListBox { DisplayMember = "Name", ValueMember = "ID", Height = 60 };
        // DateTextBox and ExMaskedTextBox take day, month and year in capitals, while
        // DateTimeTextBox takes a .NET format string; MaxYears sets how far back the date may go.
        var date = new DateTextBox { DateFormat = "MM/DD/YYYY" };
        var dateEx = new ExMaskedTextBox { DateFormat = "DD/MM/YYYY", AllowEmpty = true };
        var dateTime = new DateTimeTextBox { DateTimeFormat = "MM/dd/yyyy HH:mm", MaxYears = 120 };

        add("Location", location, null);
        add("Physician (ComboBoxEx)", physician, null);
        add("Physician (list)", physicianList, null);
        add("Any physician", generic, null);
        add("Date (MM/DD/YYYY)", date, error(date, () => date.ValidationError));
        add("Date (DD/MM/YYYY)", dateEx, error(dateEx, () => dateEx.ValidationError));
        add("Date and time", dateTime, error(dateTime, () => dateTime.ValidationError));
        add("Number", new numericTextBox(), null);
        add("Age (12y)", new ageTextBox(), null);
        add("Physicians", checkedList, null);
        // The add-remove control is added without a caption and spans all three columns, so it
        // gets a full row.
        table.Controls.Add(items);
        table.SetColumnSpan(items, 3);
        // The checked list is bound to the Physicians table once the form loads, after it is on
        // the form, as the list tests also bind it only after showing it.
        form.Load += (s, e) => checkedList.DataSource = physicians;
        return form;
    }
}
