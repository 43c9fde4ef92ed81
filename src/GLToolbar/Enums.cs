namespace HMI.Enums
{
    public enum PMOUNT_TYPE
    {
        PMOUNT_9000_SERIAL,
        PMOUNT_6000_SERIAL,
        PMOUNT_M1_SERIAL,
        PMOUNT_5000_USB,
        PMOUNT_6000_USB,
        PMOUNT_M1_USB,
        PMOUNT_P1_USB,
        PMOUNT_P2_USB,
        PMOUNT_P2_SERIAL
    }
}
