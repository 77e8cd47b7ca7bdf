/*
 * Checks the camera catalogue that CameraDB reads from cameras.mdb in the program folder, and the
 * camera dialog and main window that use it. xUnit builds a new instance for each test, so each
 * test gets its own connection: the constructor connects and asserts success, and Dispose
 * disconnects. The expected lists pin exact brand names, model names, URLs and IDs, so a change to
 * the catalogue file changes these tests. Only the start-up test runs in a process of its own,
 * because it shows the main window and reads opt.inf.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rainbow_Configurator.Tests
{
    /// <summary>
    /// The camera catalogue as the build writes it beside the program (stubs/cameras.sql).
    /// </summary>
    public class CameraDBTests : IDisposable
    {
        /// <summary>
        /// Every test except the missing-file case reads this one file, so they all see the same
        /// catalogue.
        /// </summary>
        private readonly CameraDB db = new CameraDB(Path.Combine(InProgram.Folder, "cameras.mdb"));

        public CameraDBTests()
        {
            // A missing or unreadable catalogue makes every test here fail at construction, before
            // any of its own assertions run.
            Assert.True(db.ConnectDB());
        }

        public void Dispose()
        {
            // xUnit calls this after each test, whether it passed or failed.
            db.DisconnectDB();
        }

        [Fact]
        public void StartConnectsTheDatabaseAndClosingDisconnectsIt()
        {
            if (InProgram.Run(this)) return;
            // The flag is written as False, so the main window tries to create the firewall rule
            // while it starts.
            InProgram.WriteOptions(fwRuleCreated: false);
            // One OK press is queued, for the one box the start-up is expected to open, and that
            // box's text is recorded.
            var boxes = new Dialogs(Dialogs.Press(DialogResult.OK));
            var fm = new frmMain();
            fm.Show();

            // No Windows firewall here: CreateRule shows its error and the flag stays unsaved.
            Assert.StartsWith("Error Creating Firewall Rule", Assert.Single(boxes.Seen));
            // The flag is the last of the seven lines, so a True here would mean a rule was
            // recorded as created.
            Assert.EndsWith("False", File.ReadAllText(Path.Combine(InProgram.Folder, "opt.inf")).Trim());
            Assert.True(fm.cameraDB.isConncted);
            fm.Close();
            // Closing the window is what disconnects the database; nothing else in this test
            // disconnects it.
            Assert.False(fm.cameraDB.isConncted);
        }

        [Fact]
        public void BrandsModelsAndURLs()
        {
            Assert.Equal(new[] { "Acme Vision", "Borealis", "Cirrus Cam" }, db.GetBrands());
            // Brand ID 2 is Borealis. Its URLs come back in the same order as its models, so the
            // entry at index 1 belongs to BX-20 PTZ.
            Assert.Equal(new[] { "BX-10", "BX-20 PTZ", "BX-30 Outdoor" }, db.GetCamerasModel(2));
            Assert.Equal(new[] { "/image/jpeg.cgi", "/img/snapshot.cgi?size=2", "/still.jpg" }, db.GetCamerasURL(2));
        }

        [Fact]
        public void IDsFromNamesAndNamesFromIDs()
        {
            // Both directions of the lookup are checked: names to IDs here, then IDs back to names
            // below.
            Assert.Equal(2, db.GetBrandID("Borealis"));
            Assert.Equal(4, db.GetCameraID("BX-20 PTZ"));
            Assert.Equal("Cirrus Cam", db.GetBrandNameFromID(3));
            Assert.Equal("CC-1", db.GetCameraNameFromID(6));
        }

        [Fact]
        public void NotConnectedEmptyNamesAndIDZero()
        {
            // The object can be built over a file that does not exist; the failure only shows when
            // it tries to connect.
            var missing = new CameraDB(Path.Combine(InProgram.Folder, "none.mdb"));
            Assert.False(missing.DBFileExist());
            Assert.False(missing.ConnectDB());
            // While not connected, the list and name lookups return null and the ID lookups return
            // 0. DisconnectDB still returns true.
            Assert.Null(missing.GetBrands());
            Assert.Null(missing.GetCamerasModel(1));
            Assert.Null(missing.GetBrandNameFromID(1));
            Assert.Equal(0, missing.GetBrandID("Borealis"));
            Assert.Equal(0, missing.GetCameraID("BX-10"));
            Assert.True(missing.DisconnectDB());

            // While connected, an empty or unknown name also gives ID 0, and ID 0 or an ID past
            // the end gives a null name, so 0 serves as "no ID".
            Assert.Equal(0, db.GetBrandID(""));
            Assert.Equal(0, db.GetCameraID(""));
            Assert.Equal(0, db.GetBrandID("No Such Brand"));
            Assert.Null(db.GetBrandNameFromID(0));
            Assert.Null(db.GetCameraNameFromID(0));
            Assert.Null(db.GetCameraNameFromID(99));
        }

        [Fact]
        public void CameraDialogListsTheCatalogueAndShowsTheStoredChoiceAgain()
        {
            // The main window is never shown. Its database and file manager are set by hand so the
            // dialog can work without the window's Load.
            var fm = new frmMain();
            fm.cameraDB = db;
            fm.FileManager = new Files(InProgram.Folder);
            var fc = new frmCamera { FM = fm };
            // The dialog is never shown either, so its Load handler is called directly to fill the
            // brand list.
            Ui.Call(fc, "frmCamera_Load");
            var brand = Ui.Control<ComboBox>(fc, "cbBrand");
            var model = Ui.Control<ComboBox>(fc, "cbModel");
            Assert.Equal(3, brand.Items.Count);
            // Picking brand index 1 (Borealis, ID 2) fills the model list with that brand's
            // models.
            brand.SelectedIndex = 1;
            Assert.Equal(new object[] { "BX-10", "BX-20 PTZ", "BX-30 Outdoor" }, model.Items.Cast<object>());
            model.SelectedIndex = 1;
            // Picking model index 1 puts that model's catalogue URL into the URL box.
            Assert.Equal("/img/snapshot.cgi?size=2", Ui.Control<TextBox>(fc, "txtURL").Text);
            Ui.Control<ComboBox>(fc, "cbSensor1").SelectedIndex = 80;
            Ui.Control<TextBox>(fc, "txtIPPort").Text = "80a";
            Ui.Call(fc, "btnSet_Click");
            // btnSet stores IDs, not names: Borealis becomes 2 and BX-20 PTZ becomes 4, in camera
            // entry 0.
            Assert.Equal(2, fm.cameraParameter[0].CameraBrand);
            Assert.Equal(4, fm.cameraParameter[0].CameraModel);
            // A port that is not a number is stored as 0, as an empty one is.
            Assert.Equal(0, fm.cameraParameter[0].IPPort);

            // The unit's own URL and the last sensor come back as stored.
            fm.cameraParameter[0].Url = "/own.jpg";
            // A second dialog over the same main window shows the stored IDs as names again. It
            // shows the entry's own URL rather than the catalogue URL, and reselects sensor index
            // 80.
            var again = new frmCamera { FM = fm };
            Ui.Call(again, "frmCamera_Load");
            Assert.Equal("Borealis", Ui.Control<ComboBox>(again, "cbBrand").Text);
            Assert.Equal("BX-20 PTZ", Ui.Control<ComboBox>(again, "cbModel").Text);
            Assert.Equal("/own.jpg", Ui.Control<TextBox>(again, "txtURL").Text);
            Assert.Equal(80, Ui.Control<ComboBox>(again, "cbSensor1").SelectedIndex);
        }
    }
}
