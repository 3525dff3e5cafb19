/*
 * Holds the current language code and serves text from two sources. The first is a table loaded
 * from the "LanguageConfig"+code text asset. The second is a fixed built-in table of update and
 * loading prompts per code. Init picks the code from the saved preference or the device language
 * but loads nothing. SetLanguage clears and reloads the table, saves the choice and, when the SDK
 * is used, tells the platform. GetLanguage falls back to the id itself, while GetSystemLanguage
 * throws on an unknown code or key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LuaInterface;

public class LanguageManager
{
    public static readonly LanguageManager Instance = new LanguageManager();
    /// <summary>
    /// These codes are the keys of the built-in table, the suffix of the asset name and the saved
    /// preference value.
    /// </summary>
    public const string CN = "CN";
    public const string EN = "EN";
    public const string DE = "DE";
    public const string FR = "FR";
    public const string RE = "RE";
    public const string ES = "ES";

    //存放表中存表的字段
    private Dictionary<string, LanguageConfig> languageDic;
    /// <summary>
    /// Null until Init or SetLanguage runs; GetSystemLanguage and both code-mapping methods read
    /// it.
    /// </summary>
    public string language;

    //存放客户端提示语言
    private Dictionary<string, Dictionary<string, string>> systemLangDic;

    /// <summary>
    /// The built-in table is filled here, so update prompts are available before any asset loads;
    /// the loaded table stays empty until SetLanguage.
    /// </summary>
    public LanguageManager()
    {
        this.languageDic = new Dictionary<string, LanguageConfig>();
        //客户端更新提示的,游戏内没用
        InitSystemLanguage();
    }

    //确定客户端此次启动访问的语种
    public void Init()
    {
        // A saved choice wins; Unity's PlayerPrefs.GetString returns an empty string for a missing
        // key, which triggers device detection below.
        this.language = PlayerPrefs.GetString("Language");
        if (string.IsNullOrEmpty(this.language))
        { 
            SystemLanguage lang = Application.systemLanguage;
            // All three Chinese variants map to CN; German, French and Spanish map to their codes
            // and everything else to EN, so RE is only reached through a saved or explicit choice.
            if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional)
            {
                this.language = LanguageManager.CN;
            }
            else if (lang == SystemLanguage.German)
            {
                this.language = LanguageManager.DE;
            }
            else if (lang == SystemLanguage.French)
            {
                this.language = LanguageManager.FR;
            }
            else if (lang == SystemLanguage.Spanish)
            {
                this.language = LanguageManager.ES;
            }
            else
            {
                this.language = LanguageManager.EN;
            } 
        }
    }

    /// <summary>
    /// 设置语言
    /// </summary>
    /// <param name="language">语言标识</param>
    public void SetLanguage(string language)
    {
        this.language = language;
        // Cleared first, because LoadLanguageConfig skips ids already present and would otherwise
        // keep text from the previous language.
        this.languageDic.Clear();

        LoadLanguageConfig(language);

        if (Global.isUseSdk)
        {
            PlatformManager.platfrom.SetLanaguage(language);
        }
    }

    /// <summary>
    /// 通过ＩＤ获得文本
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetLanguage(string id)
    {
        LanguageConfig config;
        // A missing id returns the id itself, so an untranslated key shows its own name rather
        // than null.
        if (this.languageDic.TryGetValue(id, out config))
        {
            return config.value;
        }
        return id;
    }

    /// <summary>
    /// 加载语言包
    /// </summary>
    /// <param name="language">语言</param>
    private void LoadLanguageConfig(string language)
    {
        // The choice is saved before loading, so the next Init restores it even if parsing the
        // asset fails.
        PlayerPrefs.SetString("Language", language);
        TextAsset languageTa = ResourceManager.Instance.GetResource<TextAsset>("Config", "LanguageConfig" + language);
        // Splitting on both CR and LF with empty entries removed handles either line ending; blank
        // lines vanish and do not count toward the two header lines.
        string[] lines = languageTa.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        int max = lines.Length;
        
        // The first two non-empty lines hold column headers, so data starts at index 2; a file
        // with two or fewer such lines loads nothing.
        if (max > 2) //首2行配置的是变量名
        {
            string[] spec;
            LanguageConfig cfg;
            for (int i = 2; i < max; i++)
            {
                // Each row is id|text, and columns after the second are ignored.
                spec = lines[i].Split('|');
                //重复的ＩＤ将其跳过
                if (this.languageDic.ContainsKey(spec[0]))
                {
                    // The first occurrence of an id wins; later duplicates are logged and skipped.
                    GameUtils.Log(lines[i]);
                    continue;
                }

                cfg = new LanguageConfig();
                cfg.id = spec[0];

                try
                {
                    // Each "</br>" becomes a CRLF line break, e.g. "A</br>B" shows on two lines. A
                    // row with no '|' throws IndexOutOfRangeException here.
                    cfg.value = spec[1].Replace("</br>", "\r\n");
                }
                catch (Exception)
                {
                    // The failing row is logged by id and still added below with a null value, so
                    // GetLanguage returns null for it rather than the id.
                    GameUtils.LogError("加载LanguageConfig" +language+" 语言表发生异常!!!!!!!!!!!!!!   key:  " + cfg.id);
                }

               
                this.languageDic.Add(cfg.id, cfg);
            }
        }
        
    }

    private void InitSystemLanguage()
    {
        // One inner table per language code, each holding the same keys; {0} and {1} are format
        // placeholders for the megabyte sizes in the download and update prompts.
        this.systemLangDic = new Dictionary<string, Dictionary<string, string>>();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        this.systemLangDic.Add(LanguageManager.CN, dic);
        dic.Add("SysTitle", "提示");
        dic.Add("Setting",  "设置");
        dic.Add("SkipFB", "FaceBook");
        dic.Add("StartUpdate", "开始更新");
        dic.Add("NotEnough", "本地磁盘空间不足");
        dic.Add("LoadMsg", "发现有{0}M新资源需要更新，现在开始下载吗？");
        dic.Add("Sure", "开始更新");
        
        dic.Add("VersionMsg", "为了给您带来更佳的游戏体验，请及时更新版本。");
        dic.Add("SuggestUpdateMsg", "检测到最新版本，为了提升游戏体验，建议您先更新游戏。");
        dic.Add("NextUpdateBtn", "稍后更新");
        dic.Add("ServerMaintain", "服务器正在维护，请稍后再试。");
        dic.Add("ServerError", "服务器错误，错误信息：{0}");
        dic.Add("Confirm", "确认");
        dic.Add("LoadingMsg", "拼命加载中……");
        dic.Add("LoadingUpdateMsg", "资源更新中({0}M / {1}M),请稍后...");

        dic = new Dictionary<string, string>();
        this.systemLangDic.Add(LanguageManager.EN, dic);
        dic.Add("SysTitle",             "Note");
        dic.Add("Setting",              "LanguageId.Setting");
        dic.Add("SkipFB", "FaceBook");
        dic.Add("StartUpdate",          "Start Update");
        dic.Add("NotEnough",            "Insufficient disk space");
        dic.Add("LoadMsg",              "A {0}M resource package is detected, would you like to download it now?");
        dic.Add("Sure",                 "Start Update");
        dic.Add("VersionMsg",           "For better gaming experience, please update the game to the latest version.");
        dic.Add("SuggestUpdateMsg",     "A new version is detected, please update your client for better gaming experience.");
        dic.Add("NextUpdateBtn",        "Update later");
        dic.Add("ServerMaintain",       "The server is being maintained. Please try again later.");
        dic.Add("ServerError",          "Server error, error message: {0}");
        dic.Add("Confirm",              "confirm");
        dic.Add("LoadingMsg",           "Loading...");
        dic.Add("LoadingUpdateMsg",     "Updating resource ({0}M/{1}M), please wait...");

        dic = new Dictionary<string, string>();
        this.systemLangDic.Add(LanguageManager.DE, dic);
        dic.Add("SysTitle", "Notiz");
        dic.Add("Setting", "Einstellungen");
        dic.Add("SkipFB", "FaceBook");
        dic.Add("StartUpdate", "Aufrüsten Starten");
        dic.Add("NotEnough", "Ungenügend Speicherkapazität");
        dic.Add("LoadMsg", "Ein {0}MB großes Ressourcenpaket wurde gefunden, möchtest du es jetzt herunterladen?");
        dic.Add("Sure", "Aufrüsten Starten");
        dic.Add("VersionMsg", "Um ein besseres Spielerlebnis zu erhalten, aktualisiere das Spiel bitte auf die neueste Version.");
        dic.Add("SuggestUpdateMsg", "Eine neue Version wurde gefunden.Bitte führe ein Update deines Clients aus, um ein besseres Spielerlebnis zu erhalten.");
        dic.Add("NextUpdateBtn", "Später Updaten");
        dic.Add("ServerMaintain", "Der Server wird gewartet. Netzwerk-Fehler, bitte später erneut versuchen");
        dic.Add("ServerError", "Serverfehler, Fehlermeldung: {0}");
        dic.Add("Confirm", "Bestätigen");
        dic.Add("LoadingMsg", "Laden...");
        dic.Add("LoadingUpdateMsg", "Ressource wird aktualisiert ({0}MB/{1}MB). Bitte warten...");

        dic = new Dictionary<string, string>();
        this.systemLangDic.Add(LanguageManager.FR, dic);
        dic.Add("SysTitle", "Remarque");
        dic.Add("Setting", "Paramètres");
        dic.Add("SkipFB", "FaceBook");
        dic.Add("StartUpdate", "Commencer la mise à jour");
        dic.Add("NotEnough", "Espace disque insuffisant");
        dic.Add("LoadMsg", "Un pack de ressources de {0}M a détecté, voulez-vous le télécharger maintenant ?");
        dic.Add("Sure", "Commencer la mise à jour");
        dic.Add("VersionMsg", "Pour une meilleure expérience de jeu, installez la dernière version du jeu.");
        dic.Add("SuggestUpdateMsg", "Une nouvelle version a été détectée, faites la mise à jour de votre client pour une meilleure expérience de jeu.");
        dic.Add("NextUpdateBtn", "Faire la mise à jour plus tard");
        dic.Add("ServerMaintain", "Le serveur est en maintenance. Veuillez réessayer plus tard.");
        dic.Add("ServerError", "Erreur serveur, message d'erreur : {0}");
        dic.Add("Confirm", "Confirmer");
        dic.Add("LoadingMsg", "Chargement...");
        dic.Add("LoadingUpdateMsg", "Mise à jour Ressource ({0}M/{1}M), veuillez patienter...");

        dic = new Dictionary<string, string>();
        this.systemLangDic.Add(LanguageManager.RE, dic);
        dic.Add("SysTitle", "Заметка");
        dic.Add("Setting", "Настройки");
        dic.Add("SkipFB", "FaceBook");
        dic.Add("StartUpdate", "Начать улучшение");
        dic.Add("NotEnough", "Недостаточно места на диске");
        dic.Add("LoadMsg", "Обнаружен {0}M пакет ресурса, хотите загрузить его сейчас?");
        dic.Add("Sure", "Начать улучшение");
        dic.Add("VersionMsg", "Для улучшения игрового процесса обновите игру до последней версии.");
        dic.Add("SuggestUpdateMsg", "Обнаружена новая версия, обновите свой клиент, чтобы получить большее наслаждение от игры.");
        dic.Add("NextUpdateBtn", "Обновить позже");
        dic.Add("ServerMaintain", "Сервер на ремонте. Повторите попытку позже.");
        dic.Add("ServerError", "Ошибка сервера, сообщение об ошибке: {0}");
        dic.Add("Confirm", "подтвердить");
        dic.Add("LoadingMsg", "Загрузка...");
        dic.Add("LoadingUpdateMsg", "Обновляется ресурс ({0}M/{1}M), подождите...");


        dic = new Dictionary<string, string>();
        this.systemLangDic.Add(LanguageManager.ES, dic);
        dic.Add("SysTitle", "Aviso");
        dic.Add("Setting", "Ajustes");
        dic.Add("SkipFB", "FaceBook");
        dic.Add("StartUpdate", "Iniciar Actualización");
        dic.Add("NotEnough", "Espacio de disco insuficiente");
        dic.Add("LoadMsg", "Se detectó un paquete de recurso de {0}M, ¿deseas descargar en este momento?");
        dic.Add("Sure", "Iniciar Actualización");
        dic.Add("VersionMsg", "Para una mejor experiencia del juego, actualízalo a la última versión.");
        dic.Add("SuggestUpdateMsg", "Se detectó una nueva versión, actualiza la versión para mejorar la experiencia del juego.");
        dic.Add("NextUpdateBtn", "Actualizar después");
        dic.Add("ServerMaintain", "El servidor está en mantenimiento. Vuelve a intentarlo después");
        dic.Add("ServerError", "Error del servidor, información del error: {0}");
        dic.Add("Confirm", "Aceptar");
        dic.Add("LoadingMsg", "Cargando...");
        dic.Add("LoadingUpdateMsg", "Actualizando los recursos ({0}M/{1}M), por favor espera...");
    }

    /// <summary>
    /// Both lookups use the indexer, so an unknown code or key throws KeyNotFoundException, and a
    /// null code (before Init) throws ArgumentNullException.
    /// </summary>
    public string GetSystemLanguage(string languageId)
    {
        return this.systemLangDic[this.language][languageId];
    }

    public string GetCurLanguageCode()
    {
        // Two-letter codes; RE maps to "ru", and EN or any unlisted code maps to "en".
        if(this.language == CN)
        {
            return "zh";
        }

        if(this.language == DE)
        {
            return "de";
        }

        if(this.language == FR)
        {
            return "fr";
        }

        if(this.language == RE)
        {
            return "ru";
        }

        if(this.language == ES)
        {
            return "es";
        }

        return "en";
    }

    public string GetFaqLanguageCode()
    {
        // Same mapping with region suffixes; anything unlisted yields "en-US".
        if (this.language == CN)
        {
            return "zh-CN";
        }

        if (this.language == DE)
        {
            return "de-DE";
        }

        if (this.language == FR)
        {
            return "fr-FR";
        }

        if (this.language == RE)
        {
            return "ru-RU";
        }

        if (this.language == ES)
        {
            return "es-ES";
        }

        return "en-US";
    }
}
