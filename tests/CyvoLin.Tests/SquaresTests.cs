using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalculationThread;
using SquareDisplay;
using SquareRules;
using Xunit;
using SquareRulesUnit = SquareRules.Units.SquareRules;

// The squares: the calculation on its own, then the window driven as a user drives it
public class SquaresTests
{
    /// <summary>
    /// The window draws lit points in On and the others in Off, and AssertLit compares pixels with
    /// these.
    /// </summary>
    static readonly Color On = Color.FromArgb(255, 69, 0), Off = Color.FromArgb(105, 105, 105);

    /// <summary>
    /// Runs one calculation to its end and returns, by [X, Y], which pixels came out in the on
    /// colour. The thread is created suspended so the rules and start corners are all set before it
    /// runs.
    /// </summary>
    static bool[,] Calculate(int Size, bool[] StartPoints, params (int Rule, int Bit)[] Points)
    {
        var Thread = new TCalculationThread(true, Size, Size);
        Thread.OnColor = Color.Red;
        Thread.OffColor = Color.Black;
        Bitmap Result = null;
        Thread.set_OnCalculationComplete(Done => Result = Done);
        foreach (var Point in Points)
        {
            var Rule = new TRule();
            // Bit is counted from 1, BitArray from 0.
            Rule.BitArray[Point.Bit - 1] = true;
            Thread.UpdateRule(Point.Rule, Rule);
        }
        Thread.UpdateStartPoints(StartPoints[0], StartPoints[1], StartPoints[2], StartPoints[3]);
        Thread.Resume();
        // The completion callback, called from the calculation thread, is the only sign that the
        // bitmap is ready.
        while (Result == null)
            System.Threading.Thread.Sleep(1);
        Thread.Terminate();
        Thread.Free();
        var Lit = new bool[Size, Size];
        for (int X = 0; X < Size; X++)
            for (int Y = 0; Y < Size; Y++)
                Lit[X, Y] = Result.GetPixel(X, Y).ToArgb() == Color.Red.ToArgb();
        return Lit;
    }

    /// <summary>
    /// Lit pixels as points counted from 1, ordered by X and then Y, as the expected arrays list
    /// them.
    /// </summary>
    static (int, int)[] LitPoints(bool[,] Lit)
    {
        return (from X in Enumerable.Range(0, Lit.GetLength(0)) from Y in Enumerable.Range(0, Lit.GetLength(1))
                where Lit[X, Y] select (X + 1, Y + 1)).ToArray();
    }

    [Fact]
    public void CalculationLightsTheRulesPointsInEverySquare()
    {
        // A rule number is 1 plus the four corners as bits worth 1, 2, 4 and 8: (true, false,
        // false, true) gives 1 + 1 + 8 = 10.
        Assert.Equal(1, SquareRulesUnit.GetRuleNumber(false, false, false, false));
        Assert.Equal(10, SquareRulesUnit.GetRuleNumber(true, false, false, true));
        Assert.Equal(16, SquareRulesUnit.GetRuleNumber(true, true, true, true));

        // No start corner: rule 1; its centre point (Bit4) at (4,4) makes the top left quarter rule 9
        // (empty), the other quarters rule 1 again, each with its own centre
        Assert.Equal(new[] { (2, 6), (4, 4), (6, 2), (6, 6) },
            LitPoints(Calculate(8, new[] { false, false, false, false }, (1, 4))));

        // Bottom right start corner: rule 9; its top middle point (Bit1) at (2,1) of a 4x4 square
        // makes the top left quarter rule 3, whose quarters are too small to divide
        Assert.Equal(new[] { (2, 1), (4, 4) },
            LitPoints(Calculate(4, new[] { false, false, false, true }, (9, 1))));

        // Updating a rule copies its twelve points and keeps the corners it is for
        var RuleSet = new TRuleSet();
        var Update = new TRule();
        Update.Bit12 = true;
        Update.RuleBit1 = false;
        RuleSet.UpdateRule(2, Update);
        Assert.True(RuleSet.GetRule(2).Bit12);
        Assert.True(RuleSet.GetRule(2).RuleBit1);
    }

    // The window, shown and driven through its controls
    internal class Window : IDisposable
    {
        public TSquareDisplayForm Form;

        public Window()
        {
            Form = new TSquareDisplayForm();
            // Shown and pumped once so the controls have their size and handles before they are
            // found and clicked.
            Form.Show();
            Application.DoEvents();
        }

        public T Find<T>(string Name) where T : Control
        {
            // Single fails the test when the name is missing or found twice among the nested
            // controls.
            return (T)Form.Controls.Find(Name, true).Single();
        }

        public PictureBox Picture { get { return Find<PictureBox>("SquaresOut"); } }

        public Image Shown { get { return Picture.Image; } }

        public object CalculationThread
        {
            // A private field of the form. The tests take null to mean no calculation is running.
            get { return typeof(TSquareDisplayForm).GetField("CalculationThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
        }

        // A left click at a point of the control, as Windows Forms passes it to the control
        public static void Click(Control Target, int X, int Y)
        {
            // OnClick is protected, so it is called through reflection; the MouseEventArgs carries
            // the click position.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0) });
        }

        // A click on the middle of a cell (numbered from 1, row by row)
        public void ClickCell(string Name, int Cell)
        {
            var Cells = Find<Control>(Name);
            // Rule grids have four cells a row and the corner select two, and cells are taken as
            // square. For a 4-a-row control 80 wide, Step is 20 and cell 6 (column 1, row 1) is
            // clicked at (30, 30).
            int PerRow = Name.StartsWith("AutomataGrid") ? 4 : 2, Step = Cells.Width / PerRow;
            Click(Cells, (Cell - 1) % PerRow * Step + Step / 2, (Cell - 1) / PerRow * Step + Step / 2);
        }

        public void ClickLabel(string Name)
        {
            var Label = Find<Label>(Name);
            Click(Label, Label.Width / 2, Label.Height / 2);
        }

        // A click on a label that must recompute nothing: the picture stays and no thread runs
        public void ClickLabelChangingNothing(string Name)
        {
            var Previous = Shown;
            ClickLabel(Name);
            // Gives any calculation that did start time to reach the picture before the checks.
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Same(Previous, Shown);
            Assert.Null(CalculationThread);
        }

        // Waits for a picture other than Previous, and for its calculation thread to be gone
        public Bitmap WaitForPicture(Image Previous)
        {
            // After 30 seconds the loop stops and the NotSame assert fails instead of the test
            // hanging. Waiting for the thread to be gone keeps the next click from meeting a
            // running calculation.
            var Deadline = DateTime.Now.AddSeconds(30);
            while ((Shown == Previous || CalculationThread != null) && DateTime.Now < Deadline)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.NotSame(Previous, Shown);
            return (Bitmap)Shown;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }

    static void AssertLit(Bitmap Picture, bool Lit, params (int X, int Y)[] Points)
    {
        foreach (var Point in Points)
            Assert.Equal((Lit ? On : Off).ToArgb(), Picture.GetPixel(Point.X, Point.Y).ToArgb());
    }

    // Runs the program's start on a thread of its own until its window is open
    static Thread StartProgram(out TSquareDisplayForm Form)
    {
        // Windows Forms needs a single-threaded apartment. As a background thread, the program
        // cannot keep the test process alive if it never ends.
        var Program = new Thread(() => CyvoLin.Units.CyvoLin.StartApplication());
        Program.SetApartmentState(ApartmentState.STA);
        Program.IsBackground = true;
        Program.Start();
        // Polls until the program's first form is open and visible.
        while (Application.OpenForms.Count == 0 || !Application.OpenForms[0].Visible)
            Thread.Sleep(10);
        Form = (TSquareDisplayForm)Application.OpenForms[0];
        return Program;
    }

    [Fact]
    public void StartOpensTheWindowWithPictureRulesAndCorners()
    {
        var Program = StartProgram(out var Form);
        Form.Invoke((MethodInvoker)(() =>
        {
            Assert.Equal("Belvemex' Squares", Form.Text);
            var Picture = (PictureBox)Form.Controls.Find("SquaresOut", true).Single();
            Assert.Equal(new Size(512, 512), Picture.Size);
            Assert.Null(Picture.Image);
            Assert.IsType<FractalLib.AutomataCornerSelect>(Form.Controls.Find("AutomataCornerSelect", true).Single());
            for (int Rule = 1; Rule <= 16; Rule++)
            {
                var Grid = (FractalLib.AutomataGrid)Form.Controls.Find("AutomataGrid" + Rule, true).Single();
                // Rule n has corners n - 1: bit 1 is Cell1, 2 is Cell4, 4 is Cell13 and 8 is
                // Cell16. Rule 10 has corners 9 = 1 + 8, so Cell1 and Cell16.
                int Corners = Rule - 1;
                Assert.Equal(new[] { (Corners & 1) != 0, (Corners & 2) != 0, (Corners & 4) != 0, (Corners & 8) != 0 },
                    new[] { Grid.Cell1On, Grid.Cell4On, Grid.Cell13On, Grid.Cell16On });
                Assert.False(Grid.Cell6On);
                Assert.Equal(Color.Black, Grid.BackColor);
            }
            Form.Close();
        }));
        // Closing the window must end the program's start within 10 seconds.
        Assert.True(Program.Join(10000));
    }

    [Fact]
    public void ClickOnARuleCellDrawsTheSquares()
    {
        using (var Window = new Window())
        {
            var Grid = Window.Find<FractalLib.AutomataGrid>("AutomataGrid1");
            Window.ClickCell("AutomataGrid1", 6);
            Assert.True(Grid.Cell6On);
            // No picture was shown yet, so any picture counts as new.
            var Picture = Window.WaitForPicture(null);
            Assert.Equal(512, Picture.Width);

            // At 128 the centre point (64,64) is the 4x4 block from (252,252); the corner is off
            AssertLit(Picture, true, (252, 252), (255, 255));
            // Pixel 256 is just past the block and 251 just before it.
            AssertLit(Picture, false, (251, 251), (256, 256), (0, 0));

            // A click on a corner cell leaves it, a click between cells toggles nothing
            Window.ClickCell("AutomataGrid1", 1);
            Window.Click(Grid, 1, 1);
            Assert.False(Grid.Cell1On);
            Assert.True(Grid.Cell6On);
        }
    }

    [Fact]
    public void ClickOnAStartCornerRecomputesFromIt()
    {
        using (var Window = new Window())
        {
            Window.ClickCell("AutomataCornerSelect", 1);
            var Picture = Window.WaitForPicture(null);
            // At 128 each point is 512 / 128 = 4 pixels, so the corner point fills (0,0) to (3,3).
            AssertLit(Picture, true, (0, 0), (3, 3));
            AssertLit(Picture, false, (4, 4), (252, 0));

            // The top left corner alone makes rule 2: its top middle point is (64,1)
            Window.ClickCell("AutomataGrid2", 2);
            Picture = Window.WaitForPicture(Picture);
            // Point (64,1) starts at pixel (64 - 1) × 4 = 252 across and 0 down.
            AssertLit(Picture, true, (0, 0), (252, 0), (255, 3));
        }
    }

    [Fact]
    public void PlusAndMinusChangeTheResolution()
    {
        using (var Window = new Window())
        {
            Window.ClickCell("AutomataGrid1", 6);
            var Picture = Window.WaitForPicture(null);

            // Not above the box's 512: + there recomputes nothing, and - goes back to 256
            var Replaced = Picture;
            // Label3 doubles the resolution and Label4 halves it; this click goes from 128 to 256.
            Window.ClickLabel("Label3");
            Picture = Window.WaitForPicture(Picture);
            Application.DoEvents();
            // A replaced bitmap is disposed, so reading its size throws ArgumentException.
            Assert.Throws<ArgumentException>(() => Replaced.Width);
            Window.ClickLabel("Label3");
            Picture = Window.WaitForPicture(Picture);
            Window.ClickLabelChangingNothing("Label3");
            Window.ClickLabel("Label4");
            Picture = Window.WaitForPicture(Picture);
            // At 256 a point is 2 pixels, so the centre (128,128) covers (254,254) to (255,255).
            AssertLit(Picture, true, (254, 254), (255, 255));
            AssertLit(Picture, false, (253, 253), (256, 256));

            // Six halvings: 256 to 128, 64, 32, 16, 8 and 4.
            for (int Resolution = 128; Resolution >= 4; Resolution /= 2)
            {
                Window.ClickLabel("Label4");
                Picture = Window.WaitForPicture(Picture);
            }

            // At 4 the centre point (2,2) fills the block from (128,128) to (255,255)
            AssertLit(Picture, true, (128, 128), (130, 130), (255, 255));
            AssertLit(Picture, false, (127, 127), (256, 256));

            // Not below 4: nothing is recomputed
            Window.ClickLabelChangingNothing("Label4");

            // At 8 the points are (4,4), (6,2), (2,6) and (6,6): blocks of 64
            Window.ClickLabel("Label3");
            Picture = Window.WaitForPicture(Picture);
            // At 8 a point is 64 pixels, so (6,2) starts at (320, 64).
            AssertLit(Picture, true, (192, 192), (320, 64), (64, 320), (320, 320));
            AssertLit(Picture, false, (130, 130), (0, 0));
        }
    }

    [Fact]
    public void SaveWritesThePictureToTheChosenFile()
    {
        // A fresh name each run, so no file left by another run is read.
        string Saved = Path.Combine(Path.GetTempPath(), "CyvoLin-" + Guid.NewGuid() + ".gif");
        using (var Window = new Window())
        using (var Answer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            int Asked = 0;
            Answer.Tick += (Sender, E) =>
            {
                foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(F => F != Window.Form).ToArray())
                {
                    Asked++;
                    var Controls = Dialog.Controls.Cast<Control>();
                    Controls.OfType<ComboBox>().Single(Box => Box.DropDownStyle == ComboBoxStyle.DropDown).Text = Saved;
                    Controls.OfType<Button>().Single(Button => Button.Text == "Save").PerformClick();
                }
            };
            Answer.Start();

            // No picture yet: nothing is asked
            Window.ClickLabel("lblSave");
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Equal(0, Asked);

            Window.ClickCell("AutomataGrid1", 6);
            var Picture = Window.WaitForPicture(null);
            Window.ClickLabel("lblSave");
            // The click returns only once the dialog has been answered, so the count is already 1.
            Assert.Equal(1, Asked);
            // GIF files start with "GIF87a" or "GIF89a".
            Assert.StartsWith("GIF8", File.ReadAllText(Saved));
            using (var File = new Bitmap(Saved))
            {
                Assert.Equal(new Size(512, 512), File.Size);
                AssertLit(File, true, (252, 252));
                AssertLit(File, false, (0, 0));
            }
        }
        File.Delete(Saved);
    }

    [Fact]
    public void ClosingTheWindowStopsTheCalculationAndTheProgram()
    {
        var Program = StartProgram(out var Form);
        Thread Calculation = null;
        Form.Invoke((MethodInvoker)(() =>
        {
            // Two clicks on + raise the resolution from 128 to 512 before the grid click starts
            // the calculation.
            foreach (var Plus in new[] { 1, 2 })
            {
                var Label = Form.Controls.Find("Label3", true).Single();
                Window.Click(Label, 5, 5);
            }
            var Grid = Form.Controls.Find("AutomataGrid1", true).Single();
            Window.Click(Grid, 45, 45);
            var Running = (TCalculationThread)typeof(TSquareDisplayForm)
                .GetField("CalculationThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            // The thread itself is kept so it can still be joined after the window is closed.
            Calculation = Running.Handle;
            Form.Close();
        }));
        Assert.True(Program.Join(10000));
        // Closing the window must also end the calculation thread.
        Assert.True(Calculation.Join(10000));
    }
}
