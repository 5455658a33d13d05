using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Walking, scope and mode, discovery, file picking, Help and closing: the wizard in-process under Xvfb, driven through its own click handlers.
public class WizardTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "configtool-" + Guid.NewGuid().ToString("N"));
    readonly string cwd = Environment.CurrentDirectory;

    public WizardTests()
    {
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;   // the wizard probes its folders and files relative to here
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = cwd;
        Directory.Delete(dir, true);
    }

    static void WithForm(Action<MainForm> body)
    {
        Ui.Run(() =>
        {
            using (var form = new MainForm())
            {
                form.Show();
                body(form);
                form.Close();
            }
        });
    }

    static void Next(MainForm form) { Ui.Call(form, "btnQuit_Click", null, EventArgs.Empty); }
    static void Back(MainForm form) { Ui.Call(form, "btnProceed_Click", null, EventArgs.Empty); }

    // Entering page 3 ends in a modal MessageBox; a timer on the same thread closes it.
    static void NextClosingBox(MainForm form)
    {
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f != form) f.Close(); };
            timer.Start();
            Next(form);
        }
    }

    static int VisiblePage(MainForm form)
    {
        var pages = new[] { "appPage", "msoPage", "linkPage", "work" }.Select(n => Ui.Get<Control>(form, n).Visible).ToArray();
        Assert.Equal(1, pages.Count(v => v));
        return Array.IndexOf(pages, true);
    }

    static string Buttons(MainForm form)
    {
        return string.Concat(new[] { "btnProceed", "btnQuit", "btnApply" }.Select(n => Ui.Get<Button>(form, n).Enabled ? "1" : "0"));
    }

    [Fact]
    public void J1_NextAndBackWalkPagesWithButtonStates()
    {
        WithForm(form =>
        {
            Assert.Equal("010", Buttons(form));   // Back, Next, Finish at start
            Next(form);
            Assert.Equal(1, VisiblePage(form));
            Assert.Equal("110", Buttons(form));
            Next(form);
            Assert.Equal(2, VisiblePage(form));
            NextClosingBox(form);
            Assert.Equal(3, VisiblePage(form));
            Assert.Equal("101", Buttons(form));
            var list = Ui.Get<ListView>(Ui.Get<ResultListView>(form, "work"), "setupStepsListView");
            Assert.Equal("2", list.Items[list.Items.Count - 1].Text);   // no folders here: two errors, counted
            Back(form);
            Back(form);
            Back(form);
            Assert.Equal(0, VisiblePage(form));
            Assert.Equal("010", Buttons(form));
        });
    }

    [Fact]
    public void J3_Page2ShowsDiscoveredAddinFolderAndFile()
    {
        Directory.CreateDirectory("Word.Application");
        File.WriteAllText("Excel.Application", "");
        WithForm(form =>
        {
            Next(form);
            Next(form);
            var page = Ui.Get<PrintPage>(form, "linkPage");
            Assert.Equal("Word.Application", Ui.Get<Label>(page, "lblCoreDllPath").Text);
            Assert.Equal("Word.Application", page.GetAddonPath());
            Assert.Equal("Excel.Application", page.GetAddonFile());
            Assert.Equal("", page.GetOfficePath());   // Mono's registry holds no Office entry
        });
    }

    [Fact]
    public void J2_GlobalScopeChoosesTheOfficeFolderList()
    {
        Directory.CreateDirectory("Word.Application");
        Directory.CreateDirectory("Office14");
        WithForm(form =>
        {
            var scope = Ui.Get<OptionsPanel>(form, "appPage");
            Ui.Get<RadioButton>(scope, "globalRadioButton").Checked = true;
            Assert.Equal(Status.One, scope.SelectedMode);
            Next(form);
            Next(form);
            Assert.Equal("Office14", Ui.Get<PrintPage>(form, "linkPage").GetAddonPath());
        });
    }

    [Fact]
    public void J4_TypedActivatorPathGivesTheOfficeFolder()
    {
        Directory.CreateDirectory("off");
        File.WriteAllText("off/Activator.exe", "");
        File.WriteAllText("off/other.dll", "");
        Ui.Run(() =>
        {
            using (var page = new PrintPage())
            {
                var box = Ui.Get<TextBox>(page, "txtActivatorDll");
                box.Text = "off/missing.exe";
                page.SetOfficePath("kept");
                Assert.Equal("kept", page.GetOfficePath());   // no such file: the stored folder stays
                box.Text = "off/Activator.exe";
                Assert.Equal("off/", page.GetOfficePath());
                box.Text = "off/other.dll";   // a DLL picked with the "..." dialog
                Assert.Equal("off/", page.GetOfficePath());
                File.WriteAllText("off/Castle.Core.dll", "");
                Ui.Get<TextBox>(page, "txtLocateCastleCoreDll").Text = "off/Castle.Core.dll";
                Assert.Equal("off/", page.GetAddonPath());
            }
        });
    }

    [Fact]
    public void J5_ActivatorLabelsSitBesideTheirBoxes()
    {
        Ui.Run(() =>
        {
            using (var page = new PrintPage())
            {
                Func<string, string> beside = name =>
                {
                    var box = Ui.Get<TextBox>(page, name);
                    return box.Parent.Controls.OfType<Label>().Single(l => l.Top == box.Top).Text;
                };
                Assert.Contains("DLL", beside("txtActivatorDll"));
                Assert.Contains("EXE", beside("txtActivatorExe"));
            }
        });
    }

    [Fact]
    public void J6_HelpChangesImageAndStartsHelpFile()
    {
        WithForm(form =>
        {
            var help = Ui.Get<PictureBox>(form, "ptbHelp");
            var before = help.Image;
            Ui.Call(help, "OnMouseEnter", EventArgs.Empty);
            Assert.NotSame(before, help.Image);
            Assert.Throws<Win32Exception>(() => Ui.Call(help, "OnClick", EventArgs.Empty));   // no help.htm
        });
    }

    [Theory]
    [InlineData("btnApply_Click")]
    [InlineData("GenerateClick")]
    public void J7_FinishAndCancelEndTheProgram(string handler)
    {
        Ui.Run(() =>
        {
            var form = new MainForm();
            bool ended = true;
            var guard = new Timer { Interval = 5000 };
            guard.Tick += (s, e) => { ended = false; form.Close(); };
            form.Shown += (s, e) => { guard.Start(); Ui.Call(form, handler, null, EventArgs.Empty); };
            Application.Run(form);
            guard.Dispose();
            Assert.True(ended && form.IsDisposed);
        });
    }
}
