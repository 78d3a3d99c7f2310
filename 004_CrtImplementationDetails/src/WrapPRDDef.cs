/// <summary>
/// Holds constant names for an INI file, its section and key, and a password-protect section. It
/// also defines secrecy levels numbered 0 to 3, where 0 marks functions that are not secret and 1
/// to 3 are increasing levels.
/// </summary>
public class WrapPRDDef
{
      public const string _IDS_UIE_INIFILENAME = ("XLoader.INI");
      public const string _SRV_PRD_X_TYPE_KISYUINF_SECTION = ("KISYUINF");
      public const string _SRV_PRD_X_TYPE_NUMOFKISYU_KEY = ("NumofKisyuInf");
      //秘密度
      public const int _PRM_CODE_HIDDEN_NON_SECRET = (0x00000000);        //!<秘密機能以外 
      public const int _PRM_CODE_HIDDEN_SECRETMODE1 = (0x00000001);       //!<秘密度1 
      public const int _PRM_CODE_HIDDEN_SECRETMODE2 = (0x00000002);       //!<秘密度2 
      public const int _PRM_CODE_HIDDEN_SECRETMODE3 = (0x00000003);       //!<秘密度3
      
      public const string _IDS_PRD_SECTION_PASSWORD_PROTECT = ("PasswordProtect");

}
