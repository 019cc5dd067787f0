/// <summary>
/// MainScript names the languages by locale and ScreenMap by their own names; each pair of names
/// is one value.
/// </summary>
public enum eLanguage
{
    EN_GB,
    FR_FR,
    DE_DE,
    ES_ES,
    ES_MX,
    IT_IT,
    PL_PL,
    PT_PT,
    PT_BR,
    RU_RU,
    JA_JP,
    KO_KR,
    ZH_CH,
    ZH_TW,
    Turkce,
    Br_Russian,

    English = EN_GB,
    Francais = FR_FR,
    Spanish_Europe = ES_ES,
    Italien = IT_IT,
    Polski = PL_PL,
    EuropeanPortugais = PT_PT,
    BrazilPortugais = PT_BR,
    Russian = RU_RU
}
