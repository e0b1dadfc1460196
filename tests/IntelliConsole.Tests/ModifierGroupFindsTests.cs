/*
 * Saves a modifier group twice under one name through the Modifier Group form's detail dialog,
 * then checks the database holds a single undeleted group with that name and that the dialog
 * showed an error message.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BELVANIA.Forms;
using Xunit;
using static IntelliConsole.Tests.ConsoleJobsTests;

namespace IntelliConsole.Tests
{
    /// <summary>The modifier group form, with the lookups of the groups as they are after each save.</summary>
    [Collection("Database")]
    public class ModifierGroupFindsTests
    {
        [Fact]
        public void AModifierGroupNameIsRefusedOnceAGroupHasIt()
        {
            // The name ends in the clock's ticks modulo 100000, so a rerun gets a fresh name, such
            // as "Test Dips 4321"; the message stays "no dialog" unless a dialog is answered.
            string name = "Test Dips " + DateTime.Now.Ticks % 100000, message = "no dialog";
            FromMenu<mcSubFormModifierGroup2>("Modifier Group", form =>
            {
                for (int i = 0; i < 2; i++)
                {
                    OnDialog<frmModifierGroupDetail>(d =>
                    {
                        Enter((TextBox)Field(d, "txtModifierGroupName"), name);
                        Enter((TextBox)Field(d, "txtMinSelectionCount"), "1");
                        Enter((TextBox)Field(d, "txtMaxSelectionCount"), "2");
                        UserInput.Click((Button)Field(d, "btnOK"));
                        // Overwritten on each pass, so it keeps the second save's error text.
                        message = ((Label)Field(d, "lblErrMsg")).Text;
                    });
                    UserInput.Click((Button)Field(form, "btnAddModifierGroup"));
                }
            });
            // Counting only rows with FlagBeDeleted = 0 means one row proves the second save was
            // refused.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ModifierGroup WHERE ModifierGroupName = @n AND FlagBeDeleted = 0", new SqlParameter("@n", name))));
            Assert.NotEqual("", message);
        }
    }
}
