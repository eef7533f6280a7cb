namespace GalleDor.Enumerations
{
    public enum THardwareType
    {
        /// <summary>
        /// MTX Products
        /// </summary>
        SMT377V = 0x05, 

        /// <summary>
        /// 0x0F is 15.
        /// </summary>
        Unknown = 0x0F
    }
}
