// STAND-IN: replaces the licensed OCR engine (IProPlus) that 004 OCREngine.cs and PelnemexOCR.*.cs
// use. No recognition is rebuilt: this holds only the types and members the callers use. new
// Engine() works; Engine.Init always refuses, as the engine does without its licence. Properties
// keep what is set and collections what is added; methods that need the engine's real work throw
// NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;

namespace IProPlus
{
    public enum ITEMATTRIBUTE { IATTRIB_NONE = 0 }
    public enum MODULESTATUS { INIT_OK = 0, INIT_FAILED = 1, INIT_MODULE_NOT_FOUND = 2 }
    public enum tagIMG_CONVERSION { ICNV_SOURCE = 0, ICNV_TO_BW_THRESHOLD = 1, ICNV_TO_BW_SET_THRESHOLD = 2, ICNV_TO_GRAY_THRESHOLD = 3 }
    public enum tagIMG_DECOMP { IMETHOD_AUTO = 0, IMETHOD_BALANCED = 1, IMETHOD_BEST = 2 }
    public enum tagIMG_DESKEW { IMTD_NO = 0, IMTD_YES = 1, IMTD_DEFINE = 2 }
    public enum tagIMG_INVERT { IMTD_NO = 0, IMTD_YES = 1, IMTD_AUTOMATIC = 2 }
    public enum tagIMG_RESENH { IRES_AUTOMATIC = 0, IRES_OPI = 1 }
    public enum tagIMG_ROTATE { IRO_000_NO = 0, IRO_90_RIGHT = 1, IRO_180_DOWN = 2, IRO_270_LEFT = 3, IRO_90_AUTOMATIC = 4 }
    public enum tagLANGUAGES
    {
        LANG_NONE = 0, LANG_AUTO, LANG_ENGLISH, LANG_GERMAN, LANG_FRENCH, LANG_DUTCH, LANG_NORWEGIAN, LANG_SWEDISH,
        LANG_FINNISH, LANG_DANISH, LANG_PORTUGUESE, LANG_SPANISH, LANG_CATALAN, LANG_ITALIAN, LANG_GREEK, LANG_POLISH,
        LANG_CZECH, LANG_HUNGARIAN, LANG_SLOVENIAN,
    }

    /// <summary>
    /// Recognition modules, numbered as Envision's OCREnum.RecognitionModule; ModuleInfos is
    /// indexed by these numbers.
    /// </summary>
    public enum tagRECOGNITIONMODULE
    {
        RM_AUTO = 0, RM_OMNIFONT_MTX, RM_OMNIFONT_MOR, RM_DOT, RM_BAR, RM_OMR, RM_HNR, RM_RER, RM_BRA, RM_MAT,
        RM_BAR_AMPLIB, RM_OMNIFONT_PLUS2W, RM_OMNIFONT_FRX, RM_OMNIFONT_PLUS3W, RM_ASIAN, RM_NUMBER_OF_TYPES,
    }

    /// <summary>
    /// User zone types, numbered as Envision's OCREnum.ZoneType.
    /// </summary>
    public enum tagZONETYPE { WT_AUTO = 0, WT_FLOW, WT_FORM, WT_GRAPHIC, WT_HORZTEXT, WT_IGNORE, WT_TABLE, WT_VERTEXT }

    /// <summary>
    /// User zone filling methods, numbered as Envision's OCREnum.ZoneFillingMethod.
    /// </summary>
    public enum tagFILLINGMETHOD
    {
        FM_DEFAULT = 0, FM_OMNIFONT, FM_DRAFTDOT9, FM_BARCODE, FM_OMR, FM_HANDPRINT, FM_BRAILLE, FM_DRAFTDOT24,
        FM_OCRA, FM_OCRB, FM_MICR, FM_BARCODE2D, FM_DOTDIGIT, FM_DASHDIGIT, FM_ASIAN, FM_NO_OCR,
    }

    public enum tagRETAINCOLOR { RETAIN_INRECOG_ANDOUT = 0 }
    public enum tagRMTRADEOFF { RMTO_ACCURACY_OCR = 0, RMTO_NORMAL = 1, RMTO_SPEED_OCR = 2 }
    public enum tagZONING_COLUMN { ZTC_PARA_ANALYZE = 0 }
    public enum tagZONING_GRAPHICS { ZTG_PARA_ANALYZE = 0, ZTG_FORM_ANALYZE = 1 }
    public enum tagZONING_TABLE { ZTT_PARA_ANALYZE = 0, ZTT_FORM_ANALYZE = 1 }
    public enum WFSEVERITY { WFSEVERITY_ERROR = 1 }
    public enum WFSTEP_TYPE { WFST_ADMIN = 0, WFST_IMAGE_PROC, WFST_LAYOUT, WFST_FILE_OUTPUT }

    /// <summary>
    /// Raised when a workflow step fails or warns.
    /// </summary>
    public delegate void WorkflowErrorEventHandler(Document document, int eventId, WFSEVERITY severity, string step, string pObj, string description);

    /// <summary>
    /// Raised as a workflow step progresses; setting Continue to false stops the workflow.
    /// </summary>
    public delegate void ProgressExEventHandler(Document document, int eventID, int stepCount, int stepIndex, WFSTEP_TYPE stepType, string stepID, int stepProgress, ref bool Continue);

    internal static class StandIn
    {
        internal static NotSupportedException NotSupported(string member)
        {
            return new NotSupportedException(member + " needs the OCR engine; this is its stand-in.");
        }
    }

    public class Engine
    {
        public Engine()
        {
            ModuleInfos = new ModuleInfos();
            Converters = new Converters();
            UDManager = new UDManager();
            Documents = new Documents();
        }

        public event WorkflowErrorEventHandler WorkflowError;
        public event ProgressExEventHandler ProgressEx;

        public int TimeOut { get; set; }
        public ModuleInfos ModuleInfos { get; private set; }
        public Converters Converters { get; private set; }
        public UDManager UDManager { get; private set; }
        public Documents Documents { get; private set; }

        /// <summary>
        /// Starts the engine with its licence; the stand-in has none, so it always refuses.
        /// </summary>
        public void Init(string company, string product, string licenseFile, int oemId, int oemPassword)
        {
            throw new UnauthorizedAccessException("The OCR engine is not licensed; this is its stand-in.");
        }

        public string GetErrorInfo(int errorCode, ref string description)
        {
            throw StandIn.NotSupported("Engine.GetErrorInfo");
        }
    }

    /// <summary>
    /// The engine's documents; a document belongs to the engine that added it.
    /// </summary>
    public class Documents
    {
        private readonly List<Document> documents = new List<Document>();

        public Document Add()
        {
            Document document = new Document();
            documents.Add(document);
            return document;
        }

        public void Clear()
        {
            documents.Clear();
        }
    }

    public interface IModuleInfo
    {
        MODULESTATUS InitCode { get; }
        int Version { get; }
    }

    public class ModuleInfos
    {
        public IModuleInfo this[int index]
        {
            get { throw StandIn.NotSupported("Engine.ModuleInfos"); }
        }
    }

    /// <summary>
    /// The engine's output converters; the stand-in has none.
    /// </summary>
    public class Converters : IEnumerable
    {
        private readonly List<Converter> converters = new List<Converter>();

        /// <summary>
        /// Nothing ever fills the list, so this indexer gives null for every name and enumeration
        /// yields nothing.
        /// </summary>
        public Converter this[string name]
        {
            get { return converters.Find(converter => converter.Name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return converters.GetEnumerator();
        }
    }

    public class Converter
    {
        private readonly Dictionary<string, ConverterProperty> properties = new Dictionary<string, ConverterProperty>();

        public string Name { get; set; }

        /// <summary>
        /// Any property name is accepted here: an unknown one is created empty on its first read,
        /// and its Value is only stored.
        /// </summary>
        public ConverterProperty this[string propertyName]
        {
            get
            {
                if (!properties.ContainsKey(propertyName))
                {
                    properties[propertyName] = new ConverterProperty();
                }
                return properties[propertyName];
            }
        }
    }

    public class ConverterProperty
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// The user dictionary manager: sections of words that the engine saves as a dictionary file.
    /// </summary>
    public class UDManager
    {
        public UDManager()
        {
            UDSections = new UDSections();
        }

        public UDSections UDSections { get; private set; }

        public void Create()
        {
            throw StandIn.NotSupported("UDManager.Create");
        }

        public void SaveAs(string path, Document document)
        {
            throw StandIn.NotSupported("UDManager.SaveAs");
        }

        public void Close()
        {
            throw StandIn.NotSupported("UDManager.Close");
        }
    }

    public class UDSections
    {
        private readonly Dictionary<string, UDSection> sections = new Dictionary<string, UDSection>();

        public UDSection Add(string sectionName)
        {
            if (!sections.ContainsKey(sectionName))
            {
                sections[sectionName] = new UDSection();
            }
            return sections[sectionName];
        }
    }

    public class UDSection
    {
        public UDSection()
        {
            UDItems = new UDItems();
        }

        public UDItems UDItems { get; private set; }
    }

    public class UDItems
    {
        private readonly List<string> words = new List<string>();

        /// <summary>
        /// The attribute is ignored, and the item object returned is the word itself.
        /// </summary>
        public object Add(string word, ITEMATTRIBUTE attribute)
        {
            words.Add(word);
            return word;
        }
    }

    public class RecognitionLanguage
    {
        public bool Enabled { get; set; }
    }

    public class RecognitionLanguages
    {
        private readonly Dictionary<int, RecognitionLanguage> languages = new Dictionary<int, RecognitionLanguage>();

        /// <summary>
        /// Any index gives a language, created disabled on its first read, so DisableAll reaches
        /// only the languages already read through this indexer.
        /// </summary>
        public RecognitionLanguage this[int index]
        {
            get
            {
                if (!languages.ContainsKey(index))
                {
                    languages[index] = new RecognitionLanguage();
                }
                return languages[index];
            }
        }

        public void DisableAll()
        {
            foreach (RecognitionLanguage language in languages.Values)
            {
                language.Enabled = false;
            }
        }
    }

    /// <summary>
    /// A document of the engine: its recognition options, and the pages its images load into.
    /// </summary>
    public class Document
    {
        public Document()
        {
            RecognitionLanguages = new RecognitionLanguages();
            Pages = new Pages();
        }

        public bool AutoZoning_Form { get; set; }
        public int AutoZoning_Column { get; set; }
        public int AutoZoning_Graphics { get; set; }
        public int AutoZoning_Table { get; set; }
        public tagIMG_CONVERSION Binarization { get; set; }
        public tagIMG_CONVERSION Conversion { get; set; }
        public int Brightness { get; set; }
        public int BrightnessThreshold { get; set; }
        public bool Correction { get; set; }
        public bool Check { get; set; }
        public tagLANGUAGES SpellLanguage { get; set; }
        public bool DownSample { get; set; }
        public tagIMG_RESENH ResEnhancement { get; set; }
        public tagIMG_DECOMP DecompMethod { get; set; }
        public tagRMTRADEOFF RMTradeOff { get; set; }
        public bool DespeckleMode { get; set; }
        public tagIMG_DESKEW Deskew { get; set; }
        public int Slope { get; set; }
        public tagIMG_ROTATE Rotation { get; set; }
        public tagIMG_INVERT Inversion { get; set; }
        public int OCRThreadCount { get; set; }
        public bool LookForHeaderFooter { get; set; }
        public bool LookForHyperlinks { get; set; }
        public bool NongriddedTableDetect { get; set; }
        public bool KeepOCRImage { get; set; }
        public bool KeepOriginalImage { get; set; }
        public tagRETAINCOLOR RetainColor { get; set; }
        public RecognitionLanguages RecognitionLanguages { get; private set; }
        public Pages Pages { get; private set; }

        public void LoadImage(string path)
        {
            throw StandIn.NotSupported("Document.LoadImage");
        }

        public void Recognize(Pages pages)
        {
            throw StandIn.NotSupported("Document.Recognize");
        }

        public void ConvertResults(string outputPath, Converter converter, Pages pages)
        {
            throw StandIn.NotSupported("Document.ConvertResults");
        }

        public void SetUserDictionary(string path, bool flag, object section)
        {
            throw StandIn.NotSupported("Document.SetUserDictionary");
        }
    }

    /// <summary>
    /// Nothing adds a page here, since Document.LoadImage throws, so Count stays 0 and the indexer
    /// and Remove only ever see an empty list.
    /// </summary>
    public class Pages
    {
        private readonly List<Page> pages = new List<Page>();

        public int Count
        {
            get { return pages.Count; }
        }

        public Page this[int index]
        {
            get { return pages[index]; }
        }

        public void Remove(int index)
        {
            pages.RemoveAt(index);
        }
    }

    public class Page
    {
        public Page()
        {
            Image = new Image();
            Statistics = new PageStatistics();
            UserZones = new UserZones();
        }

        public int PageNumber { get; set; }
        public Image Image { get; private set; }
        public PageStatistics Statistics { get; private set; }
        public UserZones UserZones { get; private set; }

        /// <summary>
        /// The recognized characters of a user zone, as a Characters collection.
        /// </summary>
        public object get_Characters(int zoneIndex, object reserved)
        {
            throw StandIn.NotSupported("Page.Characters");
        }
    }

    public class Image
    {
        public Image()
        {
            ImageInfo = new ImageInfo();
        }

        public object ImageInfo { get; private set; }

        public bool IsBlank()
        {
            throw StandIn.NotSupported("Image.IsBlank");
        }
    }

    public class ImageInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int DPIX { get; set; }
        public int DPIY { get; set; }
    }

    public class PageStatistics
    {
        public int ImageLoadTime { get; set; }
        public int PreprocTime { get; set; }
        public int DecompTime { get; set; }
        public int RecognitionTime { get; set; }
        public int ZoneNum { get; set; }
        public int CharNum { get; set; }
        public int RejectedCharNum { get; set; }
        public int WordNum { get; set; }
        public int SuspectWordNum { get; set; }
        public int GraphicsNum { get; set; }
        public int TableNum { get; set; }
    }

    public struct IPRORECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public int Width
        {
            get { return right - left; }
        }

        public int Height
        {
            get { return bottom - top; }
        }
    }

    public class UserZones : IEnumerable
    {
        private readonly List<UserZone> zones = new List<UserZone>();

        /// <summary>
        /// Adds a user zone to the page and returns its index among the page's user zones.
        /// </summary>
        public int Add(IPRORECT boundingRect, tagZONETYPE zoneType, tagFILLINGMETHOD fillingMethod, tagRECOGNITIONMODULE recognitionModule)
        {
            zones.Add(new UserZone { BoundingRect = boundingRect, ZoneType = zoneType, FillingMethod = fillingMethod, RecognitionModule = recognitionModule });
            return zones.Count - 1;
        }

        public IEnumerator GetEnumerator()
        {
            return zones.GetEnumerator();
        }
    }

    public class UserZone
    {
        public IPRORECT BoundingRect { get; set; }
        public tagZONETYPE ZoneType { get; set; }
        public tagFILLINGMETHOD FillingMethod { get; set; }
        public tagRECOGNITIONMODULE RecognitionModule { get; set; }
    }

    /// <summary>
    /// This collection is never filled, and get_Characters throws before one could be returned.
    /// </summary>
    public class Characters : IEnumerable
    {
        private readonly List<Character> characters = new List<Character>();

        public IEnumerator GetEnumerator()
        {
            return characters.GetEnumerator();
        }
    }

    public class Character
    {
        public int Code { get; set; }
    }
}
