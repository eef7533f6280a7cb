// Namespaces of the GalleDor library that the files import but take no type from.
namespace GalleDor.Debug { }
namespace GalleDor.Exceptions { }
namespace GalleDor.ExceptionTracking { }
namespace GalleDor.Extensions { }
namespace GalleDor.FCBinaryFilterTree { }
namespace GalleDor.FCEventLog { }
namespace GalleDor.IdentityDataClasses { }
namespace GalleDor.JBus { }
namespace GalleDor.MacroRecordManager { }
namespace GalleDor.MiniGPSTime { }
namespace GalleDor.OBDIIDataClasses { }
namespace GalleDor.Statics { }
namespace GalleDor.SynchronizationRecord { }
