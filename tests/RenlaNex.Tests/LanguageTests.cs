using System.Linq;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The program reads its captions from dlls\Language.xls in the chosen language column: the main
    /// form from sheet Language, the label-element editor its captions and variable names from
    /// sheet LControl.
    /// </summary>
    [Collection("Program")]
    public class LanguageTests
    {
        [ProgramFact]
        public void ElementEditorOpensInEveryLanguageAndKeepsTheVariableNamesDistinct()
        {
            int language = ZensaTo.language, mode = ZensaTo.cb_DP_Mod.SelectedIndex;
            var ean13 = csLabel._diziAra("@034", 5, 0);
            int[] columns = { 1, 2 };
            var productName = new string[3];
            foreach (int dpMode in new[] { 0, 1 })
                foreach (int column in columns)
                {
                    ZensaTo.language = column;
                    ZensaTo.cb_DP_Mod.SelectedIndex = dpMode;
                    var form = FormControl.formControl = new FormControl { Name = "FormControl" };
                    try
                    {
                        form.Show();
                        var names = Enumerable.Range(0, ZensaTo._VariableTxt.GetLength(0)).Select(i => ZensaTo._VariableTxt[i, 1]).ToList();
                        Assert.DoesNotContain("", names);
                        Assert.Equal(names.Count, names.Distinct().Count());
                        // In DP mode 1 the fifth text field is the fourth one's name ending in 5.
                        if (dpMode == 1) Assert.EndsWith("5", names[28]);
                        // Label files are read back by looking the EAN-13 variable up by name.
                        Assert.Equal(ean13, csLabel._diziAra("BARKOD EAN13", 5, 1));
                        Assert.Contains(names[5], FormControl.cb_Variab.Items.Cast<string>());
                        productName[column] = names[5];
                    }
                    finally
                    {
                        form.Close();
                    }
                }
            ZensaTo.language = language;
            ZensaTo.cb_DP_Mod.SelectedIndex = mode;
            Assert.NotEqual(productName[1], productName[2]);
        }

        [ProgramFact]
        public void LanguageChosenOnTheConnectionTabRelabelsItAndSwitchesBack()
        {
            TheProgram.Tab(4);
            int pluMode = Plu.cb_PluModeSelect.SelectedIndex;
            Plu.cb_PluModeSelect.SelectedIndex = 2;
            try
            {
                // Each choice is confirmed by a message without a title.
                Assert.Equal(1, TheProgram.MessageBoxes(() => SeriComPort.cb_Language.SelectedIndex = 2, ""));
                Assert.Equal(2, ZensaTo.language);
                Assert.Equal("Language", SeriComPort.lb_Language.Text);
                Assert.Equal("Connection", TheProgram.Form.tabControl1.TabPages[4].Text);
                // The product mode list is filled again, not doubled, and keeps its choice.
                Assert.Equal(5, Plu.cb_PluModeSelect.Items.Count);
                Assert.Equal(2, Plu.cb_PluModeSelect.SelectedIndex);
            }
            finally
            {
                TheProgram.MessageBoxes(() => SeriComPort.cb_Language.SelectedIndex = 1, "");
                Plu.cb_PluModeSelect.SelectedIndex = pluMode;
                TheProgram.Tab(0);
            }
            Assert.Equal("Dil", SeriComPort.lb_Language.Text);
            Assert.Equal("Bağlantı Ayarları", TheProgram.Form.tabControl1.TabPages[4].Text);
        }
    }
}
