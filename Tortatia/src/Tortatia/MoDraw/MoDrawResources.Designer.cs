namespace Tortatia.MoDraw {
  /// <summary>
  ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
  /// </summary>
  // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
  // à l'aide d'un outil, tel que ResGen ou Visual Studio.
  // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
  // avec l'option /str ou régénérez votre projet VS.
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public class MoDrawResources {
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal MoDrawResources() {
    }

    /// <summary>
    ///   Retourne l'instance de System.Resources.ResourceManager mise en cache utilisée par cette classe.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager {
      get {
        if (object.ReferenceEquals(resourceMan, null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Tortatia.MoDraw.MoDrawResources", typeof(MoDrawResources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    /// <summary>
    ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
    ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap _lock {
      get {
        object obj = ResourceManager.GetObject("_lock", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Add {
      get {
        object obj = ResourceManager.GetObject("Add", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap AntiAliasing {
      get {
        object obj = ResourceManager.GetObject("AntiAliasing", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap application {
      get {
        object obj = ResourceManager.GetObject("application", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap application_plus {
      get {
        object obj = ResourceManager.GetObject("application_plus", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap applications {
      get {
        object obj = ResourceManager.GetObject("applications", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Arrow {
      get {
        object obj = ResourceManager.GetObject("Arrow", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap ArtRackPullout {
      get {
        object obj = ResourceManager.GetObject("ArtRackPullout", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap ArtRackWallMounted {
      get {
        object obj = ResourceManager.GetObject("ArtRackWallMounted", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap at_sign {
      get {
        object obj = ResourceManager.GetObject("at_sign", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap bank {
      get {
        object obj = ResourceManager.GetObject("bank", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap bin {
      get {
        object obj = ResourceManager.GetObject("bin", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap block {
      get {
        object obj = ResourceManager.GetObject("block", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap blog {
      get {
        object obj = ResourceManager.GetObject("blog", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap book {
      get {
        object obj = ResourceManager.GetObject("book", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap border {
      get {
        object obj = ResourceManager.GetObject("border", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap box {
      get {
        object obj = ResourceManager.GetObject("box", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap bug {
      get {
        object obj = ResourceManager.GetObject("bug", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap building {
      get {
        object obj = ResourceManager.GetObject("building", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap calculator {
      get {
        object obj = ResourceManager.GetObject("calculator", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap camera {
      get {
        object obj = ResourceManager.GetObject("camera", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap car {
      get {
        object obj = ResourceManager.GetObject("car", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap card {
      get {
        object obj = ResourceManager.GetObject("card", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap cards {
      get {
        object obj = ResourceManager.GetObject("cards", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap category {
      get {
        object obj = ResourceManager.GetObject("category", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap chain {
      get {
        object obj = ResourceManager.GetObject("chain", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] Chair {
      get {
        object obj = ResourceManager.GetObject("Chair", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap clipboard {
      get {
        object obj = ResourceManager.GetObject("clipboard", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap color {
      get {
        object obj = ResourceManager.GetObject("color", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Column {
      get {
        object obj = ResourceManager.GetObject("Column", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Comment {
      get {
        object obj = ResourceManager.GetObject("Comment", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap compare {
      get {
        object obj = ResourceManager.GetObject("compare", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap compile {
      get {
        object obj = ResourceManager.GetObject("compile", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap computer {
      get {
        object obj = ResourceManager.GetObject("computer", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Connection {
      get {
        object obj = ResourceManager.GetObject("Connection", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap construction {
      get {
        object obj = ResourceManager.GetObject("construction", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap contrast {
      get {
        object obj = ResourceManager.GetObject("contrast", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap control {
      get {
        object obj = ResourceManager.GetObject("control", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap control_power {
      get {
        object obj = ResourceManager.GetObject("control_power", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap controller {
      get {
        object obj = ResourceManager.GetObject("controller", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap counter {
      get {
        object obj = ResourceManager.GetObject("counter", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap cross {
      get {
        object obj = ResourceManager.GetObject("cross", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string cultures {
      get {
        return ResourceManager.GetString("cultures", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap cup {
      get {
        object obj = ResourceManager.GetObject("cup", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap currency {
      get {
        object obj = ResourceManager.GetObject("currency", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap cursor {
      get {
        object obj = ResourceManager.GetObject("cursor", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap curtain {
      get {
        object obj = ResourceManager.GetObject("curtain", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap database {
      get {
        object obj = ResourceManager.GetObject("database", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap desktop {
      get {
        object obj = ResourceManager.GetObject("desktop", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] DimensionDefault {
      get {
        object obj = ResourceManager.GetObject("DimensionDefault", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] DimensionHook {
      get {
        object obj = ResourceManager.GetObject("DimensionHook", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap direction {
      get {
        object obj = ResourceManager.GetObject("direction", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string Disclaimer {
      get {
        return ResourceManager.GetString("Disclaimer", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap document {
      get {
        object obj = ResourceManager.GetObject("document", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap document_excel {
      get {
        object obj = ResourceManager.GetObject("document_excel", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap document_invoice {
      get {
        object obj = ResourceManager.GetObject("document_invoice", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap document_rename {
      get {
        object obj = ResourceManager.GetObject("document_rename", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap document_search_result {
      get {
        object obj = ResourceManager.GetObject("document_search_result", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap documents {
      get {
        object obj = ResourceManager.GetObject("documents", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Door {
      get {
        object obj = ResourceManager.GetObject("Door", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Down {
      get {
        object obj = ResourceManager.GetObject("Down", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap download {
      get {
        object obj = ResourceManager.GetObject("download", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap drawer {
      get {
        object obj = ResourceManager.GetObject("drawer", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap edit {
      get {
        object obj = ResourceManager.GetObject("edit", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap EL_LCD {
      get {
        object obj = ResourceManager.GetObject("EL_LCD", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap EL_LCDPIN {
      get {
        object obj = ResourceManager.GetObject("EL_LCDPIN", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap EL_PWR_15 {
      get {
        object obj = ResourceManager.GetObject("EL_PWR_15", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap EL_PWR_30 {
      get {
        object obj = ResourceManager.GetObject("EL_PWR_30", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap EL_STD {
      get {
        object obj = ResourceManager.GetObject("EL_STD", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap EL_TOUCHSCREEN {
      get {
        object obj = ResourceManager.GetObject("EL_TOUCHSCREEN", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap external {
      get {
        object obj = ResourceManager.GetObject("external", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap eye {
      get {
        object obj = ResourceManager.GetObject("eye", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_04 {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_04", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_04_Front {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_04_Front", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_05 {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_05", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_05_Front {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_05_Front", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_06 {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_06", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_06_Front {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_06_Front", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_Side {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_Side", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_001_540_410_190_Top {
      get {
        object obj = ResourceManager.GetObject("FF_000_001_540_410_190_Top", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_020_934_614_190_04 {
      get {
        object obj = ResourceManager.GetObject("FF_000_020_934_614_190_04", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_020_934_614_190_04_Front {
      get {
        object obj = ResourceManager.GetObject("FF_000_020_934_614_190_04_Front", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_020_934_614_190_04_Side {
      get {
        object obj = ResourceManager.GetObject("FF_000_020_934_614_190_04_Side", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] FF_000_020_934_614_190_04_Top {
      get {
        object obj = ResourceManager.GetObject("FF_000_020_934_614_190_04_Top", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap fill {
      get {
        object obj = ResourceManager.GetObject("fill", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap films {
      get {
        object obj = ResourceManager.GetObject("films", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap flag {
      get {
        object obj = ResourceManager.GetObject("flag", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap folder {
      get {
        object obj = ResourceManager.GetObject("folder", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap folder_network_horizontal_open {
      get {
        object obj = ResourceManager.GetObject("folder_network_horizontal_open", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap function {
      get {
        object obj = ResourceManager.GetObject("function", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Furniture {
      get {
        object obj = ResourceManager.GetObject("Furniture", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap gear {
      get {
        object obj = ResourceManager.GetObject("gear", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap git {
      get {
        object obj = ResourceManager.GetObject("git", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] GreenWalkLadder108 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder108", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder120 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder120", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder24 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder24", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder36 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder36", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder48 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder48", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder60 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder60", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder72 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder72", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder84 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder84", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadder96 {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadder96", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkLadderLeftFoot {
      get {
        object obj = ResourceManager.GetObject("GreenWalkLadderLeftFoot", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkStep {
      get {
        object obj = ResourceManager.GetObject("GreenWalkStep", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] TextileSupportHook {
      get {
        object obj = ResourceManager.GetObject("TextileSupportHook", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] GreenWalkTopLadder {
      get {
        object obj = ResourceManager.GetObject("GreenWalkTopLadder", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap grid {
      get {
        object obj = ResourceManager.GetObject("grid", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap grid_texture {
      get {
        object obj = ResourceManager.GetObject("grid_texture", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Group {
      get {
        object obj = ResourceManager.GetObject("Group", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap guide {
      get {
        object obj = ResourceManager.GetObject("guide", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap hand {
      get {
        object obj = ResourceManager.GetObject("hand", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string handle {
      get {
        return ResourceManager.GetString("handle", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Help {
      get {
        object obj = ResourceManager.GetObject("Help", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap HorzDimension {
      get {
        object obj = ResourceManager.GetObject("HorzDimension", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap ice {
      get {
        object obj = ResourceManager.GetObject("ice", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap IconChair {
      get {
        object obj = ResourceManager.GetObject("IconChair", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_CancelIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_CancelIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_CopyIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_CopyIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_DeleteIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_DeleteIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_Error {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_Error", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_NewDocumentIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_NewDocumentIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_Note {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_Note", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_OpenFileIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_OpenFileIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_PasteIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_PasteIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_PreView {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_PreView", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_Print {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_Print", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_PropertiesIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_PropertiesIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_RedoIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_RedoIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_SaveIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_SaveIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_SideBarDocument {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_SideBarDocument", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_UndoIcon {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_UndoIcon", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Icons_16x16_Warning {
      get {
        object obj = ResourceManager.GetObject("Icons_16x16_Warning", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap IconWall {
      get {
        object obj = ResourceManager.GetObject("IconWall", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap image {
      get {
        object obj = ResourceManager.GetObject("image", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap images {
      get {
        object obj = ResourceManager.GetObject("images", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap information {
      get {
        object obj = ResourceManager.GetObject("information", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap invalid {
      get {
        object obj = ResourceManager.GetObject("invalid", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap json {
      get {
        object obj = ResourceManager.GetObject("json", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap key {
      get {
        object obj = ResourceManager.GetObject("key", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap keyboard {
      get {
        object obj = ResourceManager.GetObject("keyboard", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap language {
      get {
        object obj = ResourceManager.GetObject("language", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] LargeHandleFrontDWG {
      get {
        object obj = ResourceManager.GetObject("LargeHandleFrontDWG", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap layer {
      get {
        object obj = ResourceManager.GetObject("layer", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap layout {
      get {
        object obj = ResourceManager.GetObject("layout", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Left {
      get {
        object obj = ResourceManager.GetObject("Left", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] Library_xml {
      get {
        object obj = ResourceManager.GetObject("Library_xml", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap lightning {
      get {
        object obj = ResourceManager.GetObject("lightning", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap locale {
      get {
        object obj = ResourceManager.GetObject("locale", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap magnifier_zoom_fit {
      get {
        object obj = ResourceManager.GetObject("magnifier_zoom_fit", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap magnifier_zoom_in {
      get {
        object obj = ResourceManager.GetObject("magnifier_zoom_in", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap magnifier_zoom_out {
      get {
        object obj = ResourceManager.GetObject("magnifier_zoom_out", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap mail {
      get {
        object obj = ResourceManager.GetObject("mail", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap map {
      get {
        object obj = ResourceManager.GetObject("map", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap marker {
      get {
        object obj = ResourceManager.GetObject("marker", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string markets {
      get {
        return ResourceManager.GetString("markets", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap mask {
      get {
        object obj = ResourceManager.GetObject("mask", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap memory {
      get {
        object obj = ResourceManager.GetObject("memory", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap MoApplication {
      get {
        object obj = ResourceManager.GetObject("MoApplication", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type Icon.
    /// </summary>
    public static global::System.Drawing.Icon MoDraw {
      get {
        object obj = ResourceManager.GetObject("MoDraw", resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
      }
    }

    public static byte[] MoDrawMessages {
      get {
        object obj = ResourceManager.GetObject("MoDrawMessages", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap MoMoney {
      get {
        object obj = ResourceManager.GetObject("MoMoney", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap mouse {
      get {
        object obj = ResourceManager.GetObject("mouse", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Move {
      get {
        object obj = ResourceManager.GetObject("Move", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap na {
      get {
        object obj = ResourceManager.GetObject("na", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap navigation {
      get {
        object obj = ResourceManager.GetObject("navigation", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap network {
      get {
        object obj = ResourceManager.GetObject("network", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap newspaper {
      get {
        object obj = ResourceManager.GetObject("newspaper", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap node {
      get {
        object obj = ResourceManager.GetObject("node", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap notebook {
      get {
        object obj = ResourceManager.GetObject("notebook", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap palette {
      get {
        object obj = ResourceManager.GetObject("palette", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap picture {
      get {
        object obj = ResourceManager.GetObject("picture", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap pictures {
      get {
        object obj = ResourceManager.GetObject("pictures", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap plate {
      get {
        object obj = ResourceManager.GetObject("plate", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap plus {
      get {
        object obj = ResourceManager.GetObject("plus", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap point {
      get {
        object obj = ResourceManager.GetObject("point", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap points {
      get {
        object obj = ResourceManager.GetObject("points", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap present {
      get {
        object obj = ResourceManager.GetObject("present", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap printer {
      get {
        object obj = ResourceManager.GetObject("printer", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap processor {
      get {
        object obj = ResourceManager.GetObject("processor", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap property {
      get {
        object obj = ResourceManager.GetObject("property", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap question {
      get {
        object obj = ResourceManager.GetObject("question", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap quote {
      get {
        object obj = ResourceManager.GetObject("quote", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap radio {
      get {
        object obj = ResourceManager.GetObject("radio", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report {
      get {
        object obj = ResourceManager.GetObject("report", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] ReportPricingSummary {
      get {
        object obj = ResourceManager.GetObject("ReportPricingSummary", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Right {
      get {
        object obj = ResourceManager.GetObject("Right", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room {
      get {
        object obj = ResourceManager.GetObject("Room", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_001 {
      get {
        object obj = ResourceManager.GetObject("Room_001", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_002 {
      get {
        object obj = ResourceManager.GetObject("Room_002", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_003 {
      get {
        object obj = ResourceManager.GetObject("Room_003", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_004 {
      get {
        object obj = ResourceManager.GetObject("Room_004", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_005 {
      get {
        object obj = ResourceManager.GetObject("Room_005", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_006 {
      get {
        object obj = ResourceManager.GetObject("Room_006", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_007 {
      get {
        object obj = ResourceManager.GetObject("Room_007", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_008 {
      get {
        object obj = ResourceManager.GetObject("Room_008", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Room_009 {
      get {
        object obj = ResourceManager.GetObject("Room_009", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap RotateNeg {
      get {
        object obj = ResourceManager.GetObject("RotateNeg", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap RotatePos {
      get {
        object obj = ResourceManager.GetObject("RotatePos", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap safe {
      get {
        object obj = ResourceManager.GetObject("safe", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] SafeRAKGen2Column1 {
      get {
        object obj = ResourceManager.GetObject("SafeRAKGen2Column1", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SafeRAKGen2PowerBox {
      get {
        object obj = ResourceManager.GetObject("SafeRAKGen2PowerBox", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap script {
      get {
        object obj = ResourceManager.GetObject("script", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap scripts {
      get {
        object obj = ResourceManager.GetObject("scripts", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search {
      get {
        object obj = ResourceManager.GetObject("search", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap selection {
      get {
        object obj = ResourceManager.GetObject("selection", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string serie50_1_side {
      get {
        return ResourceManager.GetString("serie50_1_side", resourceCulture);
      }
    }

    public static string serie50_2_side {
      get {
        return ResourceManager.GetString("serie50_2_side", resourceCulture);
      }
    }

    public static string serie50_3_side {
      get {
        return ResourceManager.GetString("serie50_3_side", resourceCulture);
      }
    }

    public static string serie50_4_side {
      get {
        return ResourceManager.GetString("serie50_4_side", resourceCulture);
      }
    }

    public static string serie50_5_side {
      get {
        return ResourceManager.GetString("serie50_5_side", resourceCulture);
      }
    }

    public static string serie50_6_side {
      get {
        return ResourceManager.GetString("serie50_6_side", resourceCulture);
      }
    }

    public static string serie50_front {
      get {
        return ResourceManager.GetString("serie50_front", resourceCulture);
      }
    }

    public static string serie53_1_side {
      get {
        return ResourceManager.GetString("serie53_1_side", resourceCulture);
      }
    }

    public static string serie53_2_side {
      get {
        return ResourceManager.GetString("serie53_2_side", resourceCulture);
      }
    }

    public static string serie53_3_side {
      get {
        return ResourceManager.GetString("serie53_3_side", resourceCulture);
      }
    }

    public static string serie53_4_side {
      get {
        return ResourceManager.GetString("serie53_4_side", resourceCulture);
      }
    }

    public static string serie53_5_side {
      get {
        return ResourceManager.GetString("serie53_5_side", resourceCulture);
      }
    }

    public static string serie53_6_side {
      get {
        return ResourceManager.GetString("serie53_6_side", resourceCulture);
      }
    }

    public static string serie53_front {
      get {
        return ResourceManager.GetString("serie53_front", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap server {
      get {
        object obj = ResourceManager.GetObject("server", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap share {
      get {
        object obj = ResourceManager.GetObject("share", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap shortcut {
      get {
        object obj = ResourceManager.GetObject("shortcut", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sitemap {
      get {
        object obj = ResourceManager.GetObject("sitemap", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] SlatWallDisplayDouble {
      get {
        object obj = ResourceManager.GetObject("SlatWallDisplayDouble", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SlatWallDisplaySingle {
      get {
        object obj = ResourceManager.GetObject("SlatWallDisplaySingle", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SlatWallLabelHolder {
      get {
        object obj = ResourceManager.GetObject("SlatWallLabelHolder", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SlatWallLabelHolderQuarter {
      get {
        object obj = ResourceManager.GetObject("SlatWallLabelHolderQuarter", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap SlatWallDisplayDoubleImage {
      get {
        object obj = ResourceManager.GetObject("SlatWallDisplayDoubleImage", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap SlatWallDisplaySingleImage {
      get {
        object obj = ResourceManager.GetObject("SlatWallDisplaySingleImage", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap SlatWallLabelHolderImage {
      get {
        object obj = ResourceManager.GetObject("SlatWallLabelHolderImage", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap SlatWallLabelHolderQuarterImage {
      get {
        object obj = ResourceManager.GetObject("SlatWallLabelHolderQuarterImage", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap SlatWallShelfImage {
      get {
        object obj = ResourceManager.GetObject("SlatWallShelfImage", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap SlatWallShelfWithHoleImage {
      get {
        object obj = ResourceManager.GetObject("SlatWallShelfWithHoleImage", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] SlatWallShelf {
      get {
        object obj = ResourceManager.GetObject("SlatWallShelf", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SlatWallShelfWithHole {
      get {
        object obj = ResourceManager.GetObject("SlatWallShelfWithHole", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap slide {
      get {
        object obj = ResourceManager.GetObject("slide", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap slides {
      get {
        object obj = ResourceManager.GetObject("slides", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] SmallHandleFrontDWG {
      get {
        object obj = ResourceManager.GetObject("SmallHandleFrontDWG", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap soap {
      get {
        object obj = ResourceManager.GetObject("soap", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sort {
      get {
        object obj = ResourceManager.GetObject("sort", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Splash {
      get {
        object obj = ResourceManager.GetObject("Splash", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sql {
      get {
        object obj = ResourceManager.GetObject("sql", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static byte[] SR32_COLONNE_AR_M {
      get {
        object obj = ResourceManager.GetObject("SR32_COLONNE_AR_M", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SR32_COLONNE_AV_M {
      get {
        object obj = ResourceManager.GetObject("SR32_COLONNE_AV_M", resourceCulture);
        return ((byte[])(obj));
      }
    }

    public static byte[] SR60_COLUMN {
      get {
        object obj = ResourceManager.GetObject("SR60_COLUMN", resourceCulture);
        return ((byte[])(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap stamp {
      get {
        object obj = ResourceManager.GetObject("stamp", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap star {
      get {
        object obj = ResourceManager.GetObject("star", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap status {
      get {
        object obj = ResourceManager.GetObject("status", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap store {
      get {
        object obj = ResourceManager.GetObject("store", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string success {
      get {
        return ResourceManager.GetString("success", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sum {
      get {
        object obj = ResourceManager.GetObject("sum", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap table {
      get {
        object obj = ResourceManager.GetObject("table", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap table__plus {
      get {
        object obj = ResourceManager.GetObject("table__plus", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap tables {
      get {
        object obj = ResourceManager.GetObject("tables", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap tag {
      get {
        object obj = ResourceManager.GetObject("tag", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap tags {
      get {
        object obj = ResourceManager.GetObject("tags", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap target {
      get {
        object obj = ResourceManager.GetObject("target", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap task {
      get {
        object obj = ResourceManager.GetObject("task", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap tick {
      get {
        object obj = ResourceManager.GetObject("tick", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap TitleBlock {
      get {
        object obj = ResourceManager.GetObject("TitleBlock", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap toggle {
      get {
        object obj = ResourceManager.GetObject("toggle", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap toolbox {
      get {
        object obj = ResourceManager.GetObject("toolbox", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap truck {
      get {
        object obj = ResourceManager.GetObject("truck", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Up {
      get {
        object obj = ResourceManager.GetObject("Up", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Update {
      get {
        object obj = ResourceManager.GetObject("Update", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap upload {
      get {
        object obj = ResourceManager.GetObject("upload", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap user {
      get {
        object obj = ResourceManager.GetObject("user", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap user_black {
      get {
        object obj = ResourceManager.GetObject("user_black", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap user_silhouette_question {
      get {
        object obj = ResourceManager.GetObject("user_silhouette_question", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap users {
      get {
        object obj = ResourceManager.GetObject("users", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap valid {
      get {
        object obj = ResourceManager.GetObject("valid", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Validate {
      get {
        object obj = ResourceManager.GetObject("Validate", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap validation {
      get {
        object obj = ResourceManager.GetObject("validation", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap VertDimension {
      get {
        object obj = ResourceManager.GetObject("VertDimension", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap weight {
      get {
        object obj = ResourceManager.GetObject("weight", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    public static string wheel {
      get {
        return ResourceManager.GetString("wheel", resourceCulture);
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Window {
      get {
        object obj = ResourceManager.GetObject("Window", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap windows {
      get {
        object obj = ResourceManager.GetObject("windows", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap wrap {
      get {
        object obj = ResourceManager.GetObject("wrap", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap zone {
      get {
        object obj = ResourceManager.GetObject("zone", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap zones {
      get {
        object obj = ResourceManager.GetObject("zones", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap ZoomAll {
      get {
        object obj = ResourceManager.GetObject("ZoomAll", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap ZoomIn {
      get {
        object obj = ResourceManager.GetObject("ZoomIn", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap ZoomOut {
      get {
        object obj = ResourceManager.GetObject("ZoomOut", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
      }
    }
  }
}
