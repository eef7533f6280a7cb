/*
 * Declares the drum rotation change callback and enums for rotation direction, sensor type and
 * sensor protocol.
 */
namespace GalleDor.DrumRotation
{
    public delegate void DrumRotationOnChange(TDrumRotationChangeData aDrumRotationChangeData);

    /// <summary>
    /// Values carry a sign: counterclockwise is -1, clockwise is 1 and stopped is 0; Unknown, at
    /// 99, lies outside that range.
    /// </summary>
    public enum TDrumRotationDirection
    {
        CounterClockwise = -1,
        Stopped = 0,
        Clockwise = 1,
        Unknown = 99
    }

    /// <summary>
    /// Byte-backed, so every value must stay within 0 to 255.
    /// </summary>
    public enum TDrumRotationSensorType : byte
    {
        Unknown = 0,
        ABSensor = 1,
        ABInvertedSensor = 2,
        IBBProbe = 3,
        DirectionPulseSensor = 10,
        DirectionPulseSensor_1M = 11,
        DirectionPulseSensor_2M = 12,
        DirectionPulseSensor_3M = 13,
        DirectionPulseSensor_4M = 14,
        DirectionPulseSensor_5M = 15,
        CA_IOBOX = 20,
        CA_IBBPROBE_IOBOX = 30
    }

    public enum TDrumRotationSensorProtocol
    {
        None = 0,
        GPIO = 1, //DEPRECATED uses same component IBBProtocol
        IBBProtocol = 2, 
        Unknown = 99
    }
}
