namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    /// <summary>
    /// Field rotation as the scale stores it in one byte of a label field record (0 to 3 quarter
    /// turns). The other names are aliases used by the label encoders.
    /// </summary>
    public enum YapDigiDPSAngleTypes
    {
        Angle0 = 0,
        Angle90 = 1,
        Angle180 = 2,
        Angle270 = 3,
        _90D = Angle90,
        _180D = Angle180,
        _270D = Angle270,
        ANGLE90DEGREE_VERTICAL_STARTPOINT = Angle90,
        ANGLE180DEGREE_VERTICAL_STARTPOINT = Angle180,
        ANGLE270DEGREE_VERTICAL_STARTPOINT = Angle270
    }
}
