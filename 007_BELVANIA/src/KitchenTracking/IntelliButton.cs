/*
 * Provides a Label-derived control that draws a dining table or chair on a kitchen floor plan. It
 * picks its background bitmap from two things: the furniture kind encoded in its Name and its
 * current table status. SetTableBackgroundImage holds all the logic. Each call flips a private
 * type flag, so repeated calls alternate between the plain bitmap and a red, green or yellow
 * status variant, which makes non-empty tables flash. The other members are plain stored values
 * that callers set. Changing Status or Name has no visible effect until SetTableBackgroundImage
 * runs again, and errors while choosing the image are logged rather than thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
using System.IO.Ports;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.ComponentModel.Design;

using BELVANIA.Business;
using BS = BELVANIA.Business;


namespace BELVANIA.KitchenTracking
{
    /// <summary>
    /// Represents a button in IntelliKitchen
    /// </summary>
    public class IntelliButton : Label
    {
        /// <summary>
        /// Adds no setup of its own, so every field starts at its initializer. ID is -1, Status is
        /// Empty and the flip flag is 0, so the first call to SetTableBackgroundImage shows the
        /// plain bitmap.
        /// </summary>
        public IntelliButton()
        {
        }

        /// <summary>
        /// Chooses the background bitmap for the current furniture kind and Status and assigns it
        /// to BackgroundImage. When the type flag is 0 it picks the plain bitmap and sets the flag
        /// to 1. When the flag is 1 it sets it back to 0 and picks a color by status. For example,
        /// with Name "DinningR4-7" and Status Occupied, successive calls give DinningSetR4,
        /// DinningSetR4_red, DinningSetR4 and so on. Status is Empty by default, and Empty maps to
        /// the plain bitmap in both phases, so an empty table shows no visible change.
        /// </summary>
        public void SetTableBackgroundImage()
        {
            // Stays null when neither the kind nor the status matches a case. The null is still
            // assigned at the end, which clears any earlier background.
            Bitmap bmp = null;
            
            try
            {
                // Status is read once here, and every inner switch compares against this local
                // copy.
                TableStaus tableStatus = this.Status;
                // The furniture kind is the text before the first hyphen in Name. For example,
                // "DinningH6-3" gives "DinningH6" and "Chair-12" gives "Chair"; anything after the
                // first hyphen is ignored.
                int index = this.Name.IndexOf("-");
                // Without a hyphen the method returns before touching BackgroundImage or the flip
                // flag. The earlier image stays and the alternation phase is kept for the next
                // call.
                if (index < 0) return;

                // A Name that starts with a hyphen gives an empty prefix. It matches no case, so
                // the image is cleared and the flag stays as it was.
                string name = this.Name.Substring(0, index);
                // Matching is exact and case-sensitive. An unlisted prefix skips every branch, so
                // bmp stays null and the flag is not toggled.
                switch (name)
                {
                    // Every kind below follows this same two-phase pattern: the plain bitmap when
                    // the flag is 0, otherwise a colored variant chosen by status.
                    case "Chair":
                        if (type == 0)
                        {
                            // In the plain phase the status is ignored; setting the flag to 1
                            // sends the next call to the status branch.
                            bmp = Properties.Resources.Chair;
                            type = 1;
                        }
                        else
                        {
                            // The flag is reset before the status switch, so the next call returns
                            // to the plain image unless a case below sets it again.
                            type = 0;
                            // A status with no case here leaves bmp null, so the control shows no
                            // image for this phase and the plain image on the next call.
                            switch (tableStatus)
                            {
                                // Empty uses the plain bitmap in this phase too, so an empty chair
                                // looks the same on every call.
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.Chair;
                                    break;
                                // Occupied, Modified, ModifiedPayment, PaymentRequested and
                                // ReadyToPay all map to the red variant. On screen they look the
                                // same and differ only in the stored Status.
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.Chair_red;
                                    break;
                                // Modifying is the only status shown with the green variant.
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.Chair_g;
                                    break;
                                // PaymentRequested1 and PaymentRequested2 both use the yellow
                                // variant, while plain PaymentRequested uses red.
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.Chair_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.Chair_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.Chair_red;
                                    break;
                                // For Chair, Blink sets the flag back to 1 right after it was
                                // reset. Every later call lands in this status branch again, so
                                // the chair stays red without alternating until Status changes.
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.Chair_red;
                                    type = 1;
                                    break;
                            }
                        }

                        break;
                    // Uses the same two-phase mapping as Chair, with the DinningSetR2 bitmaps.
                    case "DinningR2":
                        if (type == 0)
                        {
                            // Plain phase for this kind; the flag moves to 1 so the next call
                            // shows the status color.
                            bmp = Properties.Resources.DinningSetR2;
                            type = 1;

                        }
                        else
                        {
                            // Resets the flag before choosing the colored bitmap, as in the Chair
                            // case.
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetR2;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.Modifying:
                                    // Modifying gives the green R2 variant, and the two numbered
                                    // payment-request statuses below give yellow.
                                    bmp = Properties.Resources.DinningSetR2_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetR2_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetR2_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetR2_red;
                                    break;
                                // Blink again sets the flag back to 1, so an R2 table under Blink
                                // stays red on every call instead of alternating.
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetR2_red;
                                    type = 1;
                                    break;
                            }
                        }

                        break;
                    // Uses the same mapping with the DinningSetH2 bitmaps.
                    case "DinningH2":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetH2;
                            type = 1;
                        }
                        else
                        {
                            // Flag reset for the status phase; this kind has no case that sets it
                            // back.
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetH2;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetH2_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetH2_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetH2_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetH2_red;
                                    break;
                                // Here Blink leaves the flag at 0, so an H2 table under Blink
                                // alternates between plain and red, the same as Occupied.
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetH2_red;
                                    break;
                            }
                        }

                        break;
                    // Uses the DinningSetV2 bitmaps; Blink alternates between plain and red, as in
                    // the H2 case.
                    case "DinningV2":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetV2;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetV2;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetV2_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetV2_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetV2_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Blink:
                                    // Red for Blink with the flag left at 0, so the next call
                                    // shows the plain V2 bitmap.
                                    bmp = Properties.Resources.DinningSetV2_red;
                                    break;

                            }
                        }

                        break;
                    // Uses the DinningSetR4 bitmaps with the same status-to-color mapping; Blink
                    // alternates between plain and red.
                    case "DinningR4":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetR4;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetR4;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetR4_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetR4_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetR4_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Blink:
                                    // Blink shows red for this phase only, because the flag was
                                    // already reset to 0 above.
                                    bmp = Properties.Resources.DinningSetR4_red;
                                    break;

                            }
                        }

                        break;
                    // Uses the DinningSetH4 bitmaps; green for Modifying, yellow for the numbered
                    // payment requests, red for the other non-empty statuses.
                    case "DinningH4":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetH4;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetH4;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetH4_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetH4_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetH4_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetH4_red;
                                    break;

                            }
                        }
                        break;
                    // Uses the DinningSetV4 bitmaps with the same mapping; Blink alternates
                    // between plain and red.
                    case "DinningV4":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetV4;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetV4;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetV4_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetV4_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetV4_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetV4_red;
                                    break;

                            }
                        }

                        break;
                    // Uses the DinningSetR6 bitmaps with the same mapping.
                    case "DinningR6":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetR6;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetR6;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetR6_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetR6_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetR6_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetR6_red;
                                    break;

                            }
                        }

                        break;
                    // Uses the DinningSetH6 bitmaps with the same mapping.
                    case "DinningH6":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetH6;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetH6; ;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetH6_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetH6_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetH6_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetH6_red;
                                    break;

                            }
                        }

                        break;
                    // Uses the DinningSetV6 bitmaps. This is the last listed kind, so any other
                    // prefix falls through with bmp still null.
                    case "DinningV6":
                        if (type == 0)
                        {
                            bmp = Properties.Resources.DinningSetV6;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    bmp = Properties.Resources.DinningSetV6;
                                    break;
                                case TableStaus.Occupied:
                                    bmp = Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Modified:
                                    bmp = Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.ModifiedPayment:
                                    bmp = Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Modifying:
                                    bmp = Properties.Resources.DinningSetV6_g;
                                    break;
                                case TableStaus.PaymentRequested1:
                                    bmp = Properties.Resources.DinningSetV6_y;
                                    break;
                                case TableStaus.PaymentRequested2:
                                    bmp = Properties.Resources.DinningSetV6_y;
                                    break;
                                case TableStaus.PaymentRequested:
                                    bmp = Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.ReadyToPay:
                                    bmp = Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Blink:
                                    bmp = Properties.Resources.DinningSetV6_red;
                                    break;

                            }
                        }

                        break;
                }


                // Runs even when bmp is null, so an unmatched kind or status clears the image. A
                // match replaces whatever bitmap was shown before.
                this.BackgroundImage = bmp;

            }
            catch (Exception ex)
            {
                // Any exception is logged with its message and a source label, then swallowed, so
                // callers never see the failure. If it happens before the assignment above, the
                // old image stays but the flag may already have flipped.
                Utility.WriteErrorLog(ex.Message, "IntelliObject:SetTableBackgroundImage");
            }
        }

        #region Enum

        /// <summary>
        /// Defaults to Zero. SetTableBackgroundImage never reads it, so the angle has no effect on
        /// which bitmap is chosen.
        /// </summary>
        private IntelliObject.EnumObjectAngle objectAngle = IntelliObject.EnumObjectAngle.Zero;
        public IntelliObject.EnumObjectAngle ObjectAngle
        {
            get { return objectAngle; }
            set { objectAngle = value; }
        }
        #endregion

        #region vars

        /// <summary>
        /// Starts at -1 and keeps that value until a caller assigns an ID.
        /// </summary>
        private int iD = -1;
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }

        /// <summary>
        /// Defaults to Empty, which maps to the plain bitmap in both phases of
        /// SetTableBackgroundImage.
        /// </summary>
        private TableStaus status = TableStaus.Empty;
        /// <summary>
        /// Setting this does not redraw the control; the new status appears only after
        /// SetTableBackgroundImage runs and reaches its status phase.
        /// </summary>
        public BS.TableStaus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 0 = next call shows the plain image, 1 = next call shows the status image
        /// </summary>
        private int type = 0;

        /// <summary>
        /// Defaults to 0 until set; it plays no part in choosing the image.
        /// </summary>
        private int servantID;
        /// <summary>
        /// Gets or Sets servant ID that this table is assigned to.
        /// </summary>
        public int ServantID
        {
            get { return servantID; }
            set { servantID = value; }
        }

        /// <summary>
        /// Defaults to 0 and is only stored and returned; image selection ignores it.
        /// </summary>
        private int terminalID;
        /// <summary>
        /// Gets or sets terminal from which this table was order
        /// </summary>
        public int TerminalID
        {
            get { return terminalID; }
            set { terminalID = value; }
        }

        /// <summary>
        /// Starts at 0 and is read and written only through the property below.
        /// </summary>
        private int _AssoniatiolID = 0;

        public int AssoniatiolID
        {
            get { return _AssoniatiolID; }
            set { _AssoniatiolID = value; }
        }
        

        /// <summary>
        /// A public field rather than a property, false by default and never read inside this
        /// class.
        /// </summary>
        public bool IsSplitBill = false;

        /// <summary>
        /// Starts as an empty string rather than null, though the setter accepts any value,
        /// including null.
        /// </summary>
        private string _TerminalNumber = string.Empty;
        public string TerminalNumber
        {
            get { return _TerminalNumber; }
            set { _TerminalNumber = value; }
        }
        #endregion
    }
}
