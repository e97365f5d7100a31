namespace Lorvolin.CA.OutlookIntegrationCommon.RibbonXControls
{
    /// <summary>
    /// RibbonX controls
    /// </summary>
    public class RibbonXControls
    {
        /// <summary>
        /// Separator ID
        /// </summary>
        public const string SeparatorId = "contactseparator";

        /// <summary>
        ///  Call ribbon menu item click method name. 
        /// </summary>
        public const string CallRibbonMenuItemClick = "CallRibbonMenuItemClicked";

        /// <summary>
        /// Email ribbon menu item click method name. 
        /// </summary>
        public const string EmailRibbonMenuItemClick = "EmailRibbonMenuItemClicked";

        /// <summary>
        /// Call control button menu item click method name. 
        /// </summary>
        public const string CallControlButtonMenuItemClick = "CallControlButtonMenuItemClicked";

        /// <summary>
        /// Call control button get image for ringing menu item method name.
        /// </summary>
        public const string CallControlButtonGetRingingMenuItemImage = "CallControlButtonGetRingingMenuItemImage";

        /// <summary>
        /// Call control button get image for hold menu item method name.
        /// </summary>
        public const string CallControlButtonGetHoldMenuItemImage = "CallControlButtonGetHoldMenuItemImage";

        /// <summary>
        /// Call control button get image for conference menu item method name.
        /// </summary>
        public const string CallControlButtonGetConferenceMenuItemImage = "CallControlButtonGetConferenceMenuItemImage";

        /// <summary>
        /// Call control button get image for connected menu item method name.
        /// </summary>
        public const string CallControlButtonGetConnectedMenuItemImage = "CallControlButtonGetConnectedMenuItemImage";

        /// <summary>
        /// PlaybackWithPC ribbon menu item click method name. 
        /// </summary>
        public const string PlaybackWithPCRibbonMenuItemClick = "PlayBackWithPCRibbonMenuItemClicked";

        /// <summary>
        /// PlaybackWithPhone ribbon menu item click method name. 
        /// </summary>
        public const string PlaybackWithPhoneRibbonMenuItemClick = "PlayBackWithPhoneRibbonMenuItemClicked";

        /// <summary>
        /// Playback with phone and PC ribbon label method name. 
        /// </summary>
        public const string GetPlaybackWithPhoneAndPCRibbonLabel = "GetPlaybackWithPhoneAndPCRibbonLabel";

        /// <summary>
        /// Get Call getImage items
        /// </summary>
        public const string ContactButtonGetCallMenuItemImage = "ContactButtonGetCallMenuItemImage";

        /// <summary>
        /// Get Email getImage items
        /// </summary>
        public const string ContactButtonGetEmailMenuItemImage = "ContactButtonGetEmailMenuItemImage";

        /// <summary>
        /// Presence button menu item click method name. 
        /// </summary>
        public const string PresenceButtonMenuItemClick = "PresenceButtonMenuItemClicked";

        /// <summary>
        /// Get presence item menu image method name. 
        /// </summary>
        public const string PresenceButtonGetPresenceItemImage = "PresenceButtonGetPresenceItemImage";

        /// <summary>
        /// True
        /// </summary>
        public const string True = "true";

        /// <summary>
        /// False
        /// </summary>
        public const string False = "false";
        
        /// <summary>
        /// Menu initialization.
        /// </summary>
        private const string RibbonXmlMenuInitialize = "<menu xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" >";

        /// <summary>
        /// Menu end.
        /// </summary>
        private const string RibbonXmlMenuEnd = "</menu>";
        
        /// <summary>
        /// Menu id to generate menu ids
        /// </summary>
        private static int menuId;

        /// <summary>
        /// Button id to generate button ids
        /// </summary>
        private static int buttonId;

        /// <summary>
        /// Gets RibbonXmlMenuinitialize
        /// </summary>
        public static string GetRibbonXmlMenuInitialize
        {
            // This opening tag declares the customUI namespace for the whole dynamic menu. It must
            // be paired with GetRibbonXmlMenuEnd around the generated controls.
            get
            {
                return RibbonXmlMenuInitialize;
            }
        }

        /// <summary>
        /// Gets RibbonXmlMenuend
        /// </summary>
        public static string GetRibbonXmlMenuEnd
        {
            get
            {
                return RibbonXmlMenuEnd;
            }
        }

        /// <summary>
        /// Gets MenuId
        /// </summary>
        public static string GetMenuId
        {
            // Each read returns a new id and advances the shared counter. For example, after
            // ResetControlIds the first read gives "menu0" and the next gives "menu1". Read the
            // property once per control and keep the value.
            get
            {
                return string.Format("menu{0}", menuId++);
            }
        }

        /// <summary>
        /// Gets ButtonId
        /// </summary>
        public static string GetButtonId
        {
            // Works like GetMenuId: reading it twice yields two different ids, such as "button0"
            // then "button1".
            get
            {
                return string.Format("button{0}", buttonId++);
            }
        }

        /// <summary>
        /// Create Ribbon Xml string with menuId, name visible and enabled parameters.
        /// </summary>
        /// <param name="menuId">Ribbon Xml menuId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enabled">Ribbon Xml enble option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlMenu(string menuId, string name, string visible, string enabled)
        {
			// A menu with no name is still emitted, just without a label attribute, so its child
			// controls keep their container. All values are inserted as given, so names must
			// already be XML-escaped.
			if(string.IsNullOrEmpty(name)){
				return string.Format("<menu id=\"{0}\" visible=\"{1}\" enabled=\"{2}\">", menuId,visible,enabled);
			}
            return string.Format("<menu id=\"{0}\" label=\"{1}\" visible=\"{2}\" enabled=\"{3}\">", menuId, name, visible, enabled);
        }

        /// <summary>
        /// Create Ribbon Xml string with buttonId, name visible and enabled parameters.
        /// </summary>
        /// <param name="buttonId">Ribbon Xml buttonId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enable">Ribbon Xmlenable  option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlButton(string buttonId, string name, string visible, string enable)
        {
            // An empty or null name drops the button entirely by returning an empty string; this
            // rule holds for every button builder in this class.
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            // visible and enable are written as literal attribute values and should be True or
            // False from this class.
            return string.Format("<button id=\"{0}\" label=\"{1}\" visible=\"{2}\" enabled=\"{3}\"/>", buttonId, name, visible, enable);
        }

        /// <summary>
        /// Create Ribbon Xml string with buttonId, name visible and enabled parameters.
        /// </summary>
        /// <param name="buttonId">Ribbon Xml buttonId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enable">Ribbon Xmlenable option</param>
        /// <param name="onAction">Ribbon Xml onAction option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlButton(string buttonId, string name, string visible, string enable, string onAction)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            return string.Format("<button id=\"{0}\" label=\"{1}\" visible=\"{2}\" enabled=\"{3}\" onAction=\"{4}\"/>", buttonId, name, visible, enable, onAction);
        }

		
        /// <summary>
        /// Create Ribbon Xml string with buttonId, name visible and enabled parameters.
        /// </summary>
        /// <param name="buttonId">Ribbon Xml buttonId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enable">Ribbon Xmlenable option</param>
        /// <param name="onAction">Ribbon Xml onAction option</param>
        /// <param name="tag">Ribbon Xml tag option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlButton(string buttonId, string name, string visible, string enable, string onAction, string tag)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            return string.Format("<button id=\"{0}\" label=\"{1}\" visible=\"{2}\" enabled=\"{3}\" onAction=\"{4}\" tag=\"{5}\"/>", buttonId, name, visible, enable, onAction, tag);
        }

        /// <summary>
        /// Create Ribbon Xml string with buttonId, name visible and enabled parameters with callback label
        /// </summary>
        /// <param name="buttonId">Ribbon Xml buttonId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enable">Ribbon Xmlenable option</param>
        /// <param name="onAction">Ribbon Xml onAction option</param>
        /// <param name="tag">Ribbon Xml tag option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlButtonWithCallbackLabel(string buttonId, string name, string visible, string enable, string onAction, string tag)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            // Here name is written to getLabel, so it must be the name of a callback method, not
            // display text.
            return string.Format("<button id=\"{0}\" getLabel=\"{1}\" visible=\"{2}\" enabled=\"{3}\" onAction=\"{4}\" tag=\"{5}\"/>", buttonId, name, visible, enable, onAction, tag);
        }

        /// <summary>
        /// Create Ribbon Xml string with buttonId, name visible and enabled parameters.
        /// </summary>
        /// <param name="buttonId">Ribbon Xml buttonId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enable">Ribbon Xmlenable option</param>
        /// <param name="onAction">Ribbon Xml onAction option</param>
        /// <param name="tag">Ribbon Xml tag option</param>
        /// <param name="image">Ribbon Xml image option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlButton(string buttonId, string name, string visible, string enable, string onAction, string tag, string image)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            // image is written to getImage, so it names a callback method such as
            // ContactButtonGetCallMenuItemImage, not an image file.
            return string.Format("<button id=\"{0}\" label=\"{1}\" visible=\"{2}\" enabled=\"{3}\" onAction=\"{4}\" tag=\"{5}\" getImage=\"{6}\"/>", buttonId, name, visible, enable, onAction, tag, image);
        }

        /// <summary>
        /// Create Ribbon Xml toggle button string with buttonId, name visible and enabled parameters.
        /// </summary>
        /// <param name="buttonId">Ribbon Xml buttonId</param>
        /// <param name="name">Ribbon Xml name.</param>
        /// <param name="visible">Ribbon Xml visible option</param>
        /// <param name="enable">Ribbon Xmlenable option</param>
        /// <param name="getImage">Ribbon Xml Get Image option</param>
        /// <param name="screenTip">Ribbon Xml Screen tip option</param>
        /// <param name="superTip">Ribbon Xml Super tip option</param>
        /// <param name="onAction">Ribbon Xml onAction option</param>
        /// <param name="tag">Ribbon Xml tag option</param>
        /// <returns>Returns the Ribbon string.</returns>
        public static string CreateRibbonXmlToggleButton(string buttonId, string name, string visible, string enable, string getImage, string screenTip, string superTip, string onAction, string tag)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            // Unlike the other builders, visible and enable go into getVisible and getEnabled, so
            // they must be callback method names, not True or False. The verbatim string keeps its
            // line break and indentation as whitespace inside the tag.
            return string.Format(
                @"<toggleButton id=""{0}"" label=""{1}"" getVisible=""{2}"" getEnabled=""{3}"" getImage=""{4}"" 
                getScreentip=""{5}"" getSupertip=""{6}"" onAction=""{7}"" tag=""{8}""/>", buttonId, name, visible, enable, getImage, screenTip, superTip, onAction, tag);
        }

        /// <summary>
        /// Create ribbon Xml separator control string.
        /// </summary>
        /// <param name="separatorId">Separator Id.</param>
        /// <returns>Formatted string.</returns>
        public static string CreateRibbonXmlSeparatorControl(string separatorId)
        {
            // The id is always prefixed with "menusep"; for example, SeparatorId yields
            // "menusepcontactseparator". Reusing the same separatorId within one menu produces
            // duplicate ids.
            return string.Format("<menuSeparator id=\"menusep{0}\"/>", separatorId);
        }

        /// <summary>
        /// Reset controls
        /// </summary>
        public static void ResetControlIds()
        {
            // Call this before building a fresh menu so generated ids start again from menu0 and
            // button0.
            menuId = 0;
            buttonId = 0;
        }
    }
}
