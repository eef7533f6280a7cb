/*
 * Pairs 64-bit alert handles with display names and declares the callback that reports whether a
 * given alert handle is active.
 */
namespace GalleDor.Alerts
{
    public static class TJBusAlertConstants
    {
        public const UInt64 AHDiagnostics = 0x01;
        public const string AHDiagnosticsName = "Diagnostics";
        /// <summary>
        /// 0x01 shifted left 24 bits and ORed with 0x02 gives 0x01000002, well apart from the small
        /// handles.
        /// </summary>
        public const UInt64 AHVDB_No_Traffic = ((UInt64)0x01 << 24) | 0x02;
        public const string AHVDB_No_Traffic_Name = "VDB_No_Traffic";
        public const UInt64 AHCPU_Total_Limit = 0x03;
        public const string AHCPU_Total_Limit_Name = "CPU_Total_Limit";
        public const UInt64 AHMemory_Load_Limit = 0x04;
        public const string AHMemory_Load_Limit_Name = "Memory_Load_Limit";
    }

    public delegate void TAlertNotificationCallbackType(UInt64 anAlertHandle, bool isActive);
}
