/*
 * Attaches tooltip text to any control through one ToolTip instance shared by every call, so the
 * delay values from the latest call apply to every control already attached.
 */
using System;
using System.Windows.Forms;

namespace Components.CCustomItems
{
    /// <summary>
    /// To activate tooltips for any windows control
    /// </summary>
    public static class CCustomToolTip
    {
        static ToolTip newtoolTip = new ToolTip();

        #region DefaultToolTipTiming
        static int AUTOPOPUPDELAY = 3000;
        static int INITIALDELAY = 1000;
        static int RESHOWDELAY = 500;

        #endregion

        #region ToolTipOverloads 
        public static void  AttachToolTips(Control Mycontrol,string ToolTipText,int iAutoPopDelay,int iInitialDelay,int iReshowDelay)        
        {

        // Trim is called on the text directly, so callers must pass a non-null string.
        ToolTipText = ToolTipText.Trim();
        
        // A delay of zero or less falls back to its default; for example, passing 0, 0, 0 gives
        // 3000, 1000 and 500 milliseconds.
        if(iAutoPopDelay<=0 )
        {
        iAutoPopDelay=AUTOPOPUPDELAY ;
        }
        if(iInitialDelay<=0)
        {
        iInitialDelay=INITIALDELAY ; 
        }
        if( iReshowDelay<=0)
        {
        iReshowDelay=RESHOWDELAY ;
        }
        newtoolTip.AutoPopDelay =iAutoPopDelay ;
        newtoolTip.InitialDelay = iInitialDelay;
        newtoolTip.ReshowDelay = iReshowDelay;
        // ShowAlways lets the tip appear even when the form holding the control is not active.
        newtoolTip.ShowAlways = true;
        newtoolTip.SetToolTip(Mycontrol , ToolTipText );
        
        }

        public static void AttachToolTips(Control Mycontrol,string ToolTipText )        
        {

        AttachToolTips(Mycontrol, ToolTipText, AUTOPOPUPDELAY, INITIALDELAY, RESHOWDELAY);
        
        }
        #endregion
    }

}
