/*
 * Kinds of accumulator; Unknown is zero and the others run 1 to 5.
 */
namespace GalleDor.Enumerations
{
    public enum TAccumulatorType
    {
        Unknown = 0,
        Count,
        Time,
        SPNValue,
        CountPerTime,
        FixedValue
    }
}
