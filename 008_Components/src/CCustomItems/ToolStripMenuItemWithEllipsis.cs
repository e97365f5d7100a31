/*
 * Shortens a menu item's caption with an ellipsis when it is wider than its owning strip, and
 * shows the full caption as a tooltip only in that case. Setting Text removes the first ampersand
 * for the tooltip text, then measures against the owner's width and stores the shortened caption
 * in the base Text. Before the item has an owner the text is kept whole, so the caption is only
 * shortened when Text is set after the item is on a strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CCustomItems
{
    public class ToolStripMenuItemWithEllipsis : ToolStripMenuItem
    {
        #region Declaration

        private string _DisplayText;
        private string _ToolTipText;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor

        public ToolStripMenuItemWithEllipsis()
            : base()
        {
            this.InitializeComponent();
        }

        public ToolStripMenuItemWithEllipsis(IContainer container) : base() 
        {
        // Adding the item to the container ties its disposal to that container.
        container.Add(this);
        this.InitializeComponent();
        }

        #endregion

        #region Property
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The base Text is set twice, first to the full value and then to the shortened
                // one, which is what Text returns afterwards; reading Text and setting it back
                // therefore measures the already shortened string.
                base.Text = value;
                // Only the first ampersand is removed, so "A&B&C" gives "AB&C" for the tooltip.
                _ToolTipText = RemoveUnwantedChar(value);
                _DisplayText = TruncateStringWithEllipsis(value);
                base.Text = _DisplayText;
            }
        }
        #endregion

       #region Procedure
        private string RemoveUnwantedChar(string text)
        {
            string returnString = text;

            string unwantedChar = "&";
            int Index = text.IndexOf(unwantedChar);
            if (Index >= 0)
            {
                returnString = text.Remove(Index, unwantedChar.Length);
            }
            return returnString;
        }

        private string TruncateStringWithEllipsis(string text)
        {
            if (this.Owner != null)
            {
                using (Graphics g = this.Owner.CreateGraphics())
                {
                    
                    Size size =  TextRenderer.MeasureText(g, text, this.Owner.Font);
                    // The room for the caption is the owner's width less its left padding and a
                    // fixed 35 pixels; for example, a 200-pixel menu with left padding 2 leaves
                    // 163.
                    int fit = this.Owner.Width - this.Owner.Padding.Left-35;
                    
                    if (size.Width <= fit)
                    {
                        // A caption that fits clears the tooltip, so nothing pops up for it.
                        ToolTipText = string.Empty;
                        return text;
                    }
                    else
                    {
                        ToolTipText = _ToolTipText;
                    }

                    // the string is too long, calculate the truncated string
                    string ellipsis = "...";
                    string truncatedString = string.Empty;
                    int estRemLength = text.Length;
                    int actLength = 0;
                    // This searches for the longest prefix that still fits with the ellipsis: each
                    // pass halves the step, rounding up, and keeps it only if that prefix fits.
                    // With 10 characters it tries 5, then 8, 7 and 8; if 5 and 7 fit but 8 does
                    // not, seven characters plus "..." are kept.
                    while (estRemLength > 1)
                    {
                        estRemLength = estRemLength - (estRemLength / 2);
                        int remLength = actLength + estRemLength;
                        if (remLength >= 0 && remLength <= text.Length)
                        {
                            // text.Substring(text.Length) is always empty, so each try is just the
                            // prefix followed by the ellipsis.
                            string tryText = text.Substring(0, remLength) + ellipsis + text.Substring(text.Length);
                            size = TextRenderer.MeasureText(g, tryText, this.Owner.Font);
                            if (size.Width <= fit)
                            {
                                actLength += estRemLength;
                                truncatedString = tryText;
                            }
                        }
                    }
                    // If no tried prefix fits, the caption becomes the ellipsis alone.
                    if (actLength == 0)
                        return ellipsis;
                    else
                        return truncatedString;
                }
            }
            else
                return text;
        }

        #endregion

        #region ComponentDesignerGeneratedCode

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
