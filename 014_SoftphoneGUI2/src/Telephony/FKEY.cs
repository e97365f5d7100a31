namespace Telephony.Telephony
{
    /// <summary>
    /// Key codes shared by the softphone window and its engine: the engine reports LED states by
    /// these codes (kind 2) and the window sends key presses by them (kind 1). The 48 flexible keys
    /// are 0xC00 to 0xC2F and are not listed here.
    /// </summary>
    public enum FKEY
    {
        DIAL_0 = 0xD00, DIAL_1, DIAL_2, DIAL_3, DIAL_4, DIAL_5, DIAL_6, DIAL_7, DIAL_8, DIAL_9,
        ASTERISK, SHARP,
        HOLD = 0xD10, FLASH, TRANSFER, REDIAL, MW, MW_ALT, AUTODIAL, AUTOANS, ICM, PAUSE, DND,
        CONFERENCE, RECORD, VOLUME_UP, VOLUME_DOWN, SPEAKER, OPTION,
        SOFT_1 = 0xD30, SOFT_2, SOFT_3, SOFT_4,
        NAV_UP = 0xD40, NAV_DOWN, NAV_ENTER, NAV_CANCEL,
        LOG = 0xD50
    }

    /// <summary>
    /// LED states sent by the engine: off, green steady or blinking, red steady or blinking. The
    /// blink names match ButtonSub.EBlinkCategory.
    /// </summary>
    public enum LED_STATUS
    {
        OFF = 0, GON, G30INT, G30SINT, G60INT, G60SINT, G120INT, G240INT,
        RON = 8, R30INT, R30SINT, R60INT, R60SINT, R120INT, R240INT
    }
}
