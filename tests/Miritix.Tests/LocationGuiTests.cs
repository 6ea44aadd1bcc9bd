/*
 * Opens the location, wizard, explorer, S3 bucket and field dialogs directly, presses their
 * private toolbar buttons, and checks what lands in the location and field tables or shows in
 * their views. Answer answers each modal dialog a step opens, by dialog type or, for message
 * boxes, by button caption, and carries a failure inside an answer back to the test. Get and Tree
 * reach private fields by reflection, base classes included. Each test marks what it creates with
 * a short unique run name, and the explorer and S3 tests use an FTP server and S3 credentials
 * given by environment variables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.App;
using Miritix.Backup.Core;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// Locations, explorer, S3 buckets and fields through their buttons and dialogs; FTP and S3 on tests/run's servers.
    /// </summary>
    public class LocationGuiTests
    {
        /// <summary>
        /// A short name for each instance, used for folders, fields, buckets and FTP directories so
        /// tests and runs don't collide.
        /// </summary>
        private readonly string run = "g" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly List<string> texts = new List<string>();

        public LocationGuiTests()
        {
            CoreStore.Start();
        }

        private static object Get(object o, string name)
        {
            // Walks up the base classes so fields declared on a base are found too; null when no
            // class declares the name.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        private static VirtualTree Tree(object o)
        {
            // The explorer form keeps its tree inside locationExplorerView; other views and forms
            // hold virtualTree themselves.
            return (VirtualTree)Get(o is LocationExplorerForm ? Get(o, "locationExplorerView") : o, "virtualTree");
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // Matches on Name or Text; the first match in depth-first order wins.
                T found = c is T && (c.Name == name || c.Text == name) ? (T)c : Find<T>(c, name);
                if (found != null) return found;
            }
            return null;
        }

        private static void Press(object o, string name)
        {
            ((ToolStripButton)Get(o, name)).PerformClick();
        }

        private static void Ok(Form f)
        {
            Find<Button>(f, "OK").PerformClick();
        }

        /// <summary>
        /// Runs the step; each modal dialog goes to the first answer left for its type (a message box to a
        /// button text), and every answer must be used.
        /// </summary>
        private void Answer(Action step, params object[] answers)
        {
            // Each answer is an Action over a dialog type, or a string that answers any message
            // box by clicking the button with that caption.
            var left = answers.ToList();
            var seen = new HashSet<Form>();
            Exception error = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !seen.Contains(f));
                    // Strings match message boxes by type name, delegates by whether the dialog is
                    // an instance of the Action's type argument.
                    object answer = left.FirstOrDefault(a => top != null && (a is string
                        ? top.GetType().Name == "MessageBoxForm" : a.GetType().GetGenericArguments()[0].IsInstanceOfType(top)));
                    // With no fitting answer, or a dialog already answered, this tick does
                    // nothing.
                    if (answer == null || !seen.Add(top)) return;
                    left.Remove(answer);
                    top.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // DynamicInvoke wraps a throw from the answer in a
                            // TargetInvocationException, which the catch unwraps.
                            if (!(answer is string)) ((Delegate)answer).DynamicInvoke(top);
                            else
                            {
                                texts.Add((string)Get(top, "msgbox_text"));
                                Find<Button>(top, (string)answer).PerformClick();
                            }
                        }
                        catch (Exception e)
                        {
                            // Only the first failure is kept; closing every modal form ends the
                            // step's ShowDialog, so the test reports the failure instead of
                            // hanging.
                            error = error ?? e.InnerException ?? e;
                            Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                        }
                    }));
                };
                timer.Start();
                step();
            }
            // Thrown before the unused-answer check so its own message is reported.
            if (error != null) throw error;
            Assert.Empty(left);
        }

        private static string Stored(string column, string locationId)
        {
            // Reads one column of a location row as a string; the row must exist.
            return Db.SlowSelectOne("select " + column + " from FB_LOCATION_T where LOCATION_ID = @p0", locationId)[0] as string;
        }

        private static object UserFields(FieldForm f)
        {
            ((TabControl)Get(f, "tabControl1")).SelectedTab = (TabPage)Get(f, "tabPageUserDefined");
            // The user-defined tab is shown first, then its field view is returned for its buttons
            // and list.
            return Get(f, "fieldViewUserDefined");
        }

        [Fact]
        public void WizardStoresEachVisibleTypeInTheSelectedFolderWithFieldsInsertedAndPassiveModeOff()
        {
            string field = "{" + run + "}";
            // A static field named after the run, with the value branch, inserted into the FTP
            // folder and ZIP filename below.
            FieldFactory.AddStaticField(new StaticFieldData { FieldId = Db.GenerateFieldId(), Name = field, Value = "branch" });
            LocationForm form = new LocationForm { FormMode = LocationFormMode.Normal };
            form.Show();
            LocationView view = (LocationView)Get(form, "locationView");
            Answer(() => Press(view, "toolStripButtonNewLocationGroup"), new Action<LocationGroupForm>(f => { f.FolderName = run; Ok(f); }));
            LocationGroup group = (LocationGroup)view.SelectedData;
            // Selects the run's field and presses OK, inserting it at the caret, here the end of
            // the text.
            Action<FieldForm> pick = f =>
            {
                ((ListView)Get(UserFields(f), "listView")).Items.Cast<ListViewItem>().Single(i => ((FieldData)i.Tag).Name == field).Selected = true;
                Ok(f);
            };
            // Each entry names the type's radio button, the text box on its next page and, when
            // present, insert, for inserting the field into that box.
            foreach (string[] page in new[] { "radioButtonWindowDirectory textBoxFolder", "radioButtonFtpConnection textBoxFolderName insert",
                "radioButtonZipFile textBoxFilename insert", "radioButtonAmazonS3 textBoxBucket" }.Select(p => p.Split(' ')))
            {
                // The group is selected again each round so every new location is made inside it.
                Tree(view).SelectedItem = group;
                Action<NewLocationWizard> wizard = w =>
                {
                    Find<RadioButton>(w, page[0]).Checked = true;
                    Find<Button>(w, "&Next >").PerformClick();
                    TextBox box = Find<TextBox>(w, page[1]);
                    box.Text = "/x-{DateTime: yyyy}-";
                    box.SelectionStart = box.Text.Length;
                    if (page.Length > 2) Find<Button>(w, "buttonInsertField").PerformClick();
                    if (page[0] == "radioButtonFtpConnection") Find<CheckBox>(w, "checkBoxPassiveMode").Checked = false;
                    Find<Button>(w, "&Finish").PerformClick();
                };
                // Take(page.Length - 1) keeps only the wizard answer for two-word entries and adds
                // the field picker for those ending in insert.
                Answer(() => Press(view, "toolStripButtonNew"), new object[] { wizard, pick }.Take(page.Length - 1).ToArray());
            }
            form.Close();

            // Each type is stored in the folder; the FTP folder and the ZIP name give the fields' values.
            var stored = Db.SlowSelect("select LOCATION_ID, LOCATION_TYPE from FB_LOCATION_T where ITEM28 = @p0", group.LocationId);
            // Four rows in the group, one per page, compared by LOCATION_TYPE sorted as strings.
            Assert.Equal(new[] { "0", "1", "3", "9" }, stored.Select(r => (string)r[1]).OrderBy(t => t));
            Location[] made = stored.Select(r => LocationFactory.LoadLocation((string)r[0])).ToArray();
            // The year placeholder resolves to the current year and the field to branch.
            string expected = "/x-" + DateTime.Now.Year + "-branch";
            Assert.Equal(expected, made.OfType<FtpLocation>().Single().FolderNameT);
            Assert.False(made.OfType<FtpLocation>().Single().PassiveMode);
            Assert.Equal(expected, made.OfType<ZipLocation>().Single().FilenameT);
        }

        [Fact]
        public void LocationsAreModifiedMovedIntoFoldersAndDeletedAndFoldersRenamed()
        {
            WindowsFolderLocation location = (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WINDOWS);
            LocationFactory.AddLocation(location);
            LocationGroup group = (LocationGroup)LocationFactory.CreateNewLocation(LocationType.LocationGroup);
            LocationFactory.AddLocation(group);
            LocationForm form = new LocationForm { FormMode = LocationFormMode.Normal };
            form.Show();
            LocationView view = (LocationView)Get(form, "locationView");
            VirtualTree tree = Tree(view);

            tree.SelectedItem = group;
            Answer(() => Press(view, "toolStripButtonModify"), new Action<LocationGroupForm>(f => { f.FolderName = run; Ok(f); }));
            tree.SelectedItem = location;
            Answer(() => Press(view, "toolStripButtonModify"), new Action<ModifyLocationForm>(f => { Find<TextBox>(f, "textBoxFolder").Text = "/b"; Ok(f); }));
            // The group's new name is stored in ITEM3 and the folder path in ITEM4.
            Assert.Equal(run, Stored("ITEM3", group.LocationId));
            Assert.Equal("/b", Stored("ITEM4", location.LocationId));

            // Dropped on the folder, the location is stored in it; the folder is then not empty.
            view.GetType().GetMethod("virtualTree_RowDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] {
                tree, new RowDropEventArgs(tree.FindRow(group), new DataObject(new[] { tree.FindRow(location) }), RowDropLocation.OnRow) });
            Assert.Equal(group.LocationId, Stored("ITEM28", location.LocationId));
            // The group is deleted first, still holding the location, and is refused with a
            // message; the location's delete also shows a message box; both are answered OK, since
            // texts then holds fewer than two entries; the empty group then goes with no dialog.
            foreach (Location l in new Location[] { group, location, group })
            {
                tree.SelectedItem = l;
                Answer(() => Press(view, "toolStripButtonDelete"), texts.Count < 2 ? new object[] { "OK" } : new object[0]);
            }
            form.Close();
            Assert.Contains("not empty", texts[0]);
            Assert.Empty(Db.SlowSelect("select * from FB_LOCATION_T where LOCATION_ID in (@p0, @p1)", group.LocationId, location.LocationId));
        }

        [Fact]
        public void AFolderCannotBeDroppedIntoAFolderNestedInIt()
        {
            // Three folders chained by ParentLocationId, each inside the one before.
            Location[] folders = new Location[3];
            for (int i = 0; i < folders.Length; i++)
            {
                folders[i] = LocationFactory.CreateNewLocation(LocationType.LocationGroup);
                folders[i].CustomizedName = "Nested " + i;
                folders[i].ParentLocationId = i == 0 ? null : folders[i - 1].LocationId;
                LocationFactory.AddLocation(folders[i]);
            }
            LocationForm form = new LocationForm { FormMode = LocationFormMode.Normal };
            form.Show();
            LocationView view = (LocationView)Get(form, "locationView");
            VirtualTree tree = Tree(view);
            // Asks whether the outermost folder may go onto or above the innermost; neither may be
            // allowed.
            GetAllowedRowDropLocationsEventArgs args = new GetAllowedRowDropLocationsEventArgs(tree.FindRow(folders[2]),
                new DataObject(new[] { tree.FindRow(folders[0]) }), RowDropLocation.OnRow | RowDropLocation.AboveRow);
            view.GetType().GetMethod("virtualTree_GetAllowedRowDropLocations", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { tree, args });
            form.Close();
            // Removed innermost first, each then empty, before the assertion so the rows go even
            // when it fails.
            foreach (Location folder in new[] { folders[2], folders[1], folders[0] }) LocationFactory.DeleteLocation(folder.LocationId);
            Assert.Equal(RowDropLocation.None, args.AllowedDropLocations);
        }

        [Fact]
        public void FtpPageRefusesAPortThatIsNotANumber()
        {
            using (NewLocationWizard wizard = new NewLocationWizard())
            {
                // Only the type page is added; the FTP page follows from the choice.
                wizard.AddStep("SELECT_LOCATION_TYPE_PAGE", new SelectLocationTypePage());
                Answer(() => wizard.ShowDialog(), new Action<NewLocationWizard>(w =>
                {
                    Find<RadioButton>(w, "radioButtonFtpConnection").Checked = true;
                    Find<Button>(w, "&Next >").PerformClick();
                    TextBox port = Find<TextBox>(w, "textBoxPort");
                    port.Text = "x";
                    // A port that isn't a number keeps the wizard open and turns the box red; 2121
                    // then finishes it.
                    Find<Button>(w, "&Finish").PerformClick();
                    Assert.Equal(System.Drawing.Color.Red, port.BackColor);
                    port.Text = "2121";
                    Find<Button>(w, "&Finish").PerformClick();
                }));
                Assert.Equal(2121, ((FtpLocation)wizard.LocationData).Port);
            }
        }

        [Fact]
        public void ItemViewsShowTheRootAndTheInitialSelectionGivenBeforeLoad()
        {
            // The list shows the root's children, and the tree view's selection, set before it is
            // shown, is applied once it loads.
            RootItem root = new WindowsRootItem { Name = "/r" };
            root.ChildItems = new Item[] { new WindowsFileItem { Name = "a.txt", ParentItem = root } };
            ItemView itemView = new ItemView { RootItem = root };
            ItemTreeView treeView = new ItemTreeView { InitialSelectedItems = new[] { "/r/a.txt" } };
            using (Form host = new Form())
            {
                host.Controls.Add(itemView);
                host.Controls.Add(treeView);
                host.Show();
                Assert.Equal(new[] { "a.txt" }, ((ListView)Get(itemView, "listViewItems")).Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "/r/a.txt" }, treeView.SelectedItemFullnames);
            }
        }

        [Fact]
        public void LocationPickerForgetsAnEarlierPickWhenReloaded()
        {
            // Five unsaved locations; the picker loads all, picks the last, then reloads with only
            // the first, so that pick no longer exists.
            Location[] locations = Enumerable.Range(0, 5).Select(i => LocationFactory.CreateNewLocation(LocationType.WINDOWS)).ToArray();
            // Returning null acts as a cancelled create-new wizard.
            LocationSelectorComboBox picker = new LocationSelectorComboBox { NewLocationProc = () => null };
            using (Form host = new Form())
            {
                host.Controls.Add(picker);
                host.Show();
                picker.InitLoad(locations);
                picker.SelectItemByLocationId(locations[4].LocationId);
                picker.InitLoad(locations.Take(1).ToArray());
                NorreLix.ComboBoxEx combo = (NorreLix.ComboBoxEx)Get(picker, "comboBox");
                // Picking the create-new entry and cancelling the wizard goes back to no pick.
                combo.SuspendSelectedChangedEvent = true;
                // Suppressing the event keeps this index change from running its handler; the
                // commit handler is then called by hand.
                combo.SelectedIndex = 0;
                picker.GetType().GetMethod("comboBox_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, new object[] { combo, EventArgs.Empty });
                Assert.Equal(-1, combo.SelectedIndex);
            }
        }

        [Fact]
        public void ExplorerLoadsFtpFoldersOnExpandTagsFilteredItemsAndDeletes()
        {
            // Files written under this directory appear on the FTP server under /run.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("MIRITIX_TEST_FTP_DIR"), run);
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "charlie");
            FtpLocation ftp = FtpS3Tests.Ftp("/" + run);
            FileFilter filter = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Exclude);
            filter.EnableNameCriteria = true;
            filter.NameMatchAlgorithm = FilterStringMatchAlgorithm.Wildcards;
            filter.NameMatchPattern = "c.txt";
            // The exclude filter marks c.txt with a tag; the item stays in the tree.
            LocationExplorerForm explorer = new LocationExplorerForm { LocationData = ftp, EnableFilter = true, Filters = new Filter[] { filter } };

            Answer(() => explorer.ShowDialog(), new Action<LocationExplorerForm>(f =>
            {
                Item root = (Item)Tree(f).DataSource;
                // Folders come first: sub, then a.txt.
                Item sub = root.ChildItems[0], a = root.ChildItems[1];
                // sub's children load only when its row is expanded.
                Assert.Null(sub.ChildItems);
                Tree(f).FindRow(sub).Expand();
                Assert.Equal(FilterResult.Exclude, sub.ChildItems.Single().TagFilterResult);
                // a.txt holds the five bytes of alpha and carries a modified date from the
                // listing.
                Assert.True(a.Size == 5 && a.LastModifiedDate != null);
                Tree(f).SelectedItem = a;
                // The delete's confirmation box is answered Yes, and a.txt leaves both the server
                // and the tree.
                Press(f, "toolStripButtonDelete");
                Assert.Equal(new[] { sub }, root.ChildItems);
                // A connect that fails once connected (here on a broken pattern) leaves the view disconnected.
                LocationExplorerView view = (LocationExplorerView)Get(f, "locationExplorerView");
                view.Disconnect();
                filter.NameMatchAlgorithm = FilterStringMatchAlgorithm.RegularExpression;
                filter.NameMatchPattern = "(";
                Assert.ThrowsAny<ArgumentException>(() => view.Connect());
                Assert.False(view.Connected);
                Ok(f);
            }), "Yes");
            // Only sub is left on disk.
            Assert.Equal(new[] { "sub" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
        }

        [Fact]
        public void S3BucketsAreCreatedListedBrowsedAndDeleted()
        {
            string key = Environment.GetEnvironmentVariable("MIRITIX_TEST_S3_KEY"), secret = Environment.GetEnvironmentVariable("MIRITIX_TEST_S3_SECRET");
            // A direct S3 connection puts and deletes an object outside the form.
            var s3 = new com.amazon.s3.AWSAuthConnection(key, secret);
            S3BucketForm form = new S3BucketForm { AccessKeyID = key, SecretAccessKey = secret, FormMode = S3BucketFormMode.Normal };
            Item browsed = null;
            Answer(() => form.ShowDialog(), new Action<S3BucketForm>(f =>
            {
                // New opens the rename form, answered with the run name, and the bucket is
                // created.
                Press(f, "toolStripButtonNew");
                Assert.True(new S3BucketUtil(key, secret).ListBuckets().ContainsKey(run));
                s3.put(run, "pic.jpg", new com.amazon.s3.S3Object("meow", null), null).getResponseMessage();
                // The bucket's row is found in the form's private BucketList by its BucketName
                // property.
                Tree(f).SelectedItem = ((IList)Get(f, "BucketList")).Cast<object>().Single(b => run.Equals(b.GetType().GetProperty("BucketName").GetValue(b)));
                Press(f, "toolStripButtonBrowse");
                // The object goes before Delete, since S3 deletes only empty buckets; Delete's
                // confirmation is answered Yes.
                s3.delete(run, "pic.jpg", null).getResponseMessage();
                Press(f, "toolStripButtonDelete");
                f.Close();
            }), new Action<RenameForm>(f => { f.TextValue = run; f.CheckBoxChecked = true; Ok(f); }),
                new Action<LocationExplorerForm>(f => { browsed = (Item)Tree(f).DataSource; Ok(f); }), "Yes");
            Assert.Equal("pic.jpg", browsed.ChildItems.Single().Name);
            Assert.False(new S3BucketUtil(key, secret).ListBuckets().ContainsKey(run));
        }

        [Fact]
        public void FieldsAreAddedChangedAndDeletedInTheFieldForm()
        {
            // ITEM2 of the field row whose ITEM1 is the run name, or null when no such row exists.
            Func<object> value = () => Db.SlowSelectOne("select ITEM2 from FB_FIELD_T where ITEM1 = @p0", run)?[0];
            Answer(() => new FieldForm { Mode = FieldMode.Normal }.ShowDialog(), new Action<FieldForm>(f =>
            {
                object view = UserFields(f);
                // Each button opens a NewModifyFieldForm answered in order; Delete's message box
                // takes the first OK.
                Press(view, "toolStripButtonNew");
                Assert.Equal("one", value());
                Press(view, "toolStripButtonModify");
                Assert.Equal("two", value());
                Press(view, "toolStripButtonDelete");
                Assert.Null(value());
                // The third form is OKed with no name, so the empty-name message takes the last
                // OK.
                Press(view, "toolStripButtonNew");
                Assert.Equal("three", value());
                f.Close();
            }), new Action<NewModifyFieldForm>(f => { Find<TextBox>(f, "textBoxName").Text = run; Find<TextBox>(f, "textBoxValue").Text = "one"; Ok(f); }),
                new Action<NewModifyFieldForm>(f => { Find<TextBox>(f, "textBoxValue").Text = "two"; Ok(f); }), "OK",
                new Action<NewModifyFieldForm>(f => { Find<TextBox>(f, "textBoxValue").Text = "three"; Ok(f);
                    // Posted so the retry, with the name filled in, runs from the message queue
                    // after this answer has returned.
                    f.BeginInvoke(new Action(() => { Find<TextBox>(f, "textBoxName").Text = run; Ok(f); })); }), "OK");
            Assert.Equal("Field name cannot be empty.", texts.Last());
        }
    }
}
