// Part of the stand-in for DevExpress WinForms: namespaces the program imports but takes no type from
// (XtraBars, XtraLayout, XtraPivotGrid, XtraSplashScreen, XtraGrid.Registrator).

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraBars
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraLayout
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraPivotGrid
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraPivotGrid.Customization
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraPivotGrid.Localization
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraPivotGrid.Data
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Marks the namespace; the program uses no type from it.</summary>
    public static class NamespaceDoc { }
}
