/// <summary>
/// ISO 639-1 codes used by translators.
/// </summary>

public static class LanguageCodes
{
	/// <summary>
	/// Each constant is a compile-time const, so its string is copied into every assembly that uses
	/// it, and changing a value means rebuilding those callers.
	/// </summary>
	public const string Afrikaans = "af";
	public const string Amharic = "am";
	public const string Arabic = "ar";
	public const string Azerbaijani = "az";
	public const string Belarusian = "be";
	public const string Bulgarian = "bg";
	public const string Bengali = "bn";
	public const string Bosnian = "bs";
	public const string Catalan = "ca";
	/// <summary>
	/// Cebuano uses the three-letter code ceb because ISO 639-1 has no two-letter code for it;
	/// Hawaiian and Hmong below do the same.
	/// </summary>
	public const string Cebuano = "ceb";
	public const string Corsican = "co";
	public const string Czech = "cs";
	public const string Welsh = "cy";
	public const string Danish = "da";
	public const string German = "de";
	public const string Greek = "el";
	public const string English = "en";
	public const string Esperanto = "eo";
	public const string Spanish = "es";
	public const string Estonian = "et";
	public const string Basque = "eu";
	public const string Persian = "fa";
	public const string Finnish = "fi";
	public const string French = "fr";
	public const string Frisian = "fy";
	public const string Irish = "ga";
	public const string ScotsGaelic = "gd";
	public const string Galician = "gl";
	public const string Gujarati = "gu";
	public const string Hausa = "ha";
	public const string Hawaiian = "haw";
	public const string Hindi = "hi";
	public const string Hmong = "hmn";
	public const string Croatian = "hr";
	public const string HaitianCreole = "ht";
	public const string Hungarian = "hu";
	public const string Armenian = "hy";
	public const string Indonesian = "id";
	public const string Igbo = "ig";
	public const string Icelandic = "is";
	public const string Italian = "it";
	/// <summary>
	/// Hebrew is iw, the older ISO 639-1 form, not he, so any code compared against this constant
	/// must use iw.
	/// </summary>
	public const string Hebrew = "iw";
	public const string Japanese = "ja";
	/// <summary>
	/// Javanese is jw, not jv, so lookups must match this exact string.
	/// </summary>
	public const string Javanese = "jw";
	public const string Georgian = "ka";
	public const string Kazakh = "kk";
	public const string Khmer = "km";
	public const string Kannada = "kn";
	public const string Korean = "ko";
	/// <summary>
	/// ku covers Kurdish as a whole; nothing here separates Kurmanji from other Kurdish varieties.
	/// </summary>
	public const string KurdishKurmanji = "ku";
	public const string Kyrgyz = "ky";
	public const string Latin = "la";
	public const string Luxembourgish = "lb";
	public const string Lao = "lo";
	public const string Lithuanian = "lt";
	public const string Latvian = "lv";
	public const string Malagasy = "mg";
	public const string Maori = "mi";
	public const string Macedonian = "mk";
	public const string Malayalam = "ml";
	public const string Mongolian = "mn";
	public const string Marathi = "mr";
	public const string Malay = "ms";
	public const string Maltese = "mt";
	public const string MyanmarBurmese = "my";
	public const string Nepali = "ne";
	public const string Dutch = "nl";
	/// <summary>
	/// no is the general Norwegian code rather than nb or nn.
	/// </summary>
	public const string Norwegian = "no";
	public const string Chichewa = "ny";
	public const string Punjabi = "pa";
	public const string Polish = "pl";
	public const string Pashto = "ps";
	public const string Portuguese = "pt";
	public const string Romanian = "ro";
	public const string Russian = "ru";
	public const string Sindhi = "sd";
	public const string Sinhala = "si";
	public const string Slovak = "sk";
	public const string Slovenian = "sl";
	public const string Samoan = "sm";
	public const string Shona = "sn";
	public const string Somali = "so";
	public const string Albanian = "sq";
	public const string Serbian = "sr";
	public const string Sesotho = "st";
	public const string Sundanese = "su";
	public const string Swedish = "sv";
	public const string Swahili = "sw";
	public const string Tamil = "ta";
	public const string Telugu = "te";
	public const string Tajik = "tg";
	public const string Thai = "th";
	/// <summary>
	/// tl is the ISO 639-1 code for Tagalog, used here for Filipino.
	/// </summary>
	public const string Filipino = "tl";
	public const string Turkish = "tr";
	public const string Ukrainian = "uk";
	public const string Urdu = "ur";
	public const string Uzbek = "uz";
	public const string Vietnamese = "vi";
	public const string Xhosa = "xh";
	public const string Yiddish = "yi";
	public const string Yoruba = "yo";
	/// <summary>
	/// Simplified Chinese is the bare zh, while the Traditional entry below adds a region, so only
	/// that suffix tells the two apart.
	/// </summary>
	public const string ChineseSimplified = "zh";
	/// <summary>
	/// zh-TW is the only entry with a hyphenated region subtag, and ordinary string equality is
	/// case-sensitive, so zh-tw would not match it.
	/// </summary>
	public const string ChineseTraditional = "zh-TW";
	public const string Zulu = "zu";
}
