/*
 * Supplies the user-interface texts of the server by key, taking each from a per-language XML file
 * when one is available and otherwise from a dictionary built into the code. GetText is the entry
 * point: it looks in the custom dictionary, which is read from the file whose root declares the
 * language stored under server_language, and falls back to the built-in dictionary, returning null
 * when neither has the key. ComplementXmlDictionaries keeps the files in step with the built-in
 * key set. When the folder holds no usable file, it writes the built-in texts as the
 * default-language file; otherwise it adds any missing keys to every file found. Both dictionaries
 * are cached in static fields for the life of the process, so a language change through
 * SetCurrentLanguage does not replace a custom dictionary that is already loaded. The Replace
 * methods accept GetText's result directly and leave the existing text in place when it is null.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ServerWiFi
{
    /// <summary>
    /// All members are static, so the two cached dictionaries, the corruption flag and the database
    /// handle are shared by every caller in the process.
    /// </summary>
    class TextDictionary
    {
        /// <summary>
        /// Texts read from the XML file for the current language. The field stays null until a file
        /// declaring that language is found, and it is only assigned while null, so once set it is
        /// never reloaded and a later language change does not reach it.
        /// </summary>
        private static Dictionary<string, string> _customDictionary;
        /// <summary>
        /// Built-in texts, created on first use by GetDefaultDictionaryInstance. They are the
        /// reference key set that ComplementXmlDictionaries copies into each language file, and the
        /// fallback GetText uses for keys a file lacks.
        /// </summary>
        private static Dictionary<string, string> _defaultDictionary;

        /// <summary>
        /// Element and attribute names used when writing a file. Reading matches the dictionary and
        /// text element names, but it takes a text's key and a file's language from the first
        /// attribute of the element, whatever that attribute is called. Files written by
        /// SaveDictionaryToXml give each of these elements exactly one attribute, so they read back
        /// as written.
        /// </summary>
        private const string ROOT_TAG_NAME = "dictionary";
        private const string TEXT_TAG_NAME = "text";
        private const string ATTRIBUTE_TEXT_NAME = "key";
        private const string ATTRIBUTE_LANGUAGE = "lang";
        /// <summary>
        /// Only files directly inside XML_DIRECTORY that match this pattern are considered;
        /// subfolders are not searched.
        /// </summary>
        private const string XML_FILE_FILTER = "*.xml";
        /// <summary>
        /// Computed once, when the class is first used, from the process's current directory at
        /// that moment, so a later change of working directory does not move it. Being a public
        /// static field rather than a constant, it can be reassigned by other code before files are
        /// read or written.
        /// </summary>
        public static string XML_DIRECTORY = Path.Combine(Directory.GetCurrentDirectory(), "languages");
        /// <summary>
        /// Used when the stored language setting is empty, and as the language under which the
        /// built-in texts are saved, giving the file name language_pl.xml.
        /// </summary>
        public const string DEFAULT_LANGUAGE = "pl";
        /// <summary>
        /// Name of the setting, passed to the database calls, that holds the chosen language code.
        /// </summary>
        private const string PARAM_SERVER_LANGUAGE = "server_language";
        /// <summary>
        /// Written file names are this prefix plus the language plus .xml. Reading, however,
        /// identifies a file's language from its root attribute and not from its name.
        /// </summary>
        private const string XML_FILE_BEGINNING = "language_";

        /// <summary>
        /// Checked before the custom dictionary is loaded; while it is true,
        /// GetCustomDictionaryInstance skips loading and GetText serves the built-in texts only.
        /// </summary>
        private static bool _isXmlCorrupted = false;
        /// <summary>
        /// Single instance shared by SetCurrentLanguage and GetCurrentLanguage, each of which opens
        /// it, makes its calls and closes it again within the same method.
        /// </summary>
        private static DB _dataBase = new DB();

        #region ObtainInstance
        /// <summary>
        /// Returns the one shared built-in dictionary. It is created on the first call and reused
        /// afterwards, so the long list of additions in GetDefaultDictionary runs once per process.
        /// </summary>
        private static Dictionary<string, string> GetDefaultDictionaryInstance()
        {

            if (_defaultDictionary == null)
            {
                _defaultDictionary = GetDefaultDictionary();
            }

            return _defaultDictionary;
        }
        #endregion

        #region GetSetCurrentLanguage

        /// <summary>
        /// Stores the language code in the server_language setting through the database. It does
        /// not clear _customDictionary, so if a custom dictionary is already loaded, GetText keeps
        /// serving the old language until the process starts again and loads the file for the new
        /// setting.
        /// </summary>
        public static void SetCurrentLanguage(string language)
        {
            _dataBase.OpenDB();
            _dataBase.update_ustaw(PARAM_SERVER_LANGUAGE, language);
            _dataBase.CloseDB();

        }

        /// <summary>
        /// Reads the server_language setting. An empty value is replaced by DEFAULT_LANGUAGE and
        /// written back, so the setting holds a value from then on. Example: with the stored value
        /// empty, the method writes pl and returns pl; with en stored, it returns en and writes
        /// nothing.
        /// </summary>
        public static string GetCurrentLanguage()
        {
            string language;

            _dataBase.OpenDB();
            language = _dataBase.GetUstawStr(PARAM_SERVER_LANGUAGE);

            if (language.Length == 0)
            {
                language = DEFAULT_LANGUAGE;
                // The write happens while the connection opened above is still open; CloseDB
                // follows this branch in both cases.
                _dataBase.update_ustaw(PARAM_SERVER_LANGUAGE, language);
            }
            _dataBase.CloseDB();
           
            return language;
        }
        #endregion

        /// <summary>
        /// Loads the custom dictionary only while it is still null and the corruption flag is
        /// clear. It scans the folder for language files, asks the database for the current
        /// language and, when a file declares that language, reads it. Otherwise the field stays
        /// null, and the next call repeats both the scan and the database read.
        /// </summary>
        private static Dictionary<string, string> GetCustomDictionaryInstance()
        {
            if (_customDictionary == null && _isXmlCorrupted == false)
            {
                Dictionary<string, string> xmlFiles = GetDictionaryFiles();
                string language = GetCurrentLanguage();

                // xmlFiles is null when the folder is missing or holds no .xml files. A language
                // with no matching file leaves the field null, and GetText then answers from the
                // built-in texts.
                if (xmlFiles != null && xmlFiles.ContainsKey(language))
                {
                    _customDictionary = GetDictionaryFromXml(xmlFiles[language]);
                }
            }
            return _customDictionary;
        }

        #region ReplacingText
        /// <summary>
        /// The Replace methods take GetText's result as it comes. A null text, meaning the key was
        /// found in neither dictionary, leaves the text already set on the control, column, menu
        /// item or icon unchanged.
        /// </summary>
        public static void ReplaceControlText(Control control, string newText)
        {
            control.Text = (newText != null ? newText : control.Text);
        }

        public static void ReplaceColumnText(DataGridViewColumn column, string newText)
        {
            column.HeaderText = (newText != null ? newText : column.HeaderText);
        }

        public static void ReplaceToolStripMenuItemText(ToolStripMenuItem item, string newText)
        {
            item.Text = (newText != null ? newText : item.Text);
        }

        /// <summary>
        /// The same null rule applies here. For a notification-area icon, Text is the tooltip,
        /// which Windows Forms limits in length, and setting a longer value throws.
        /// </summary>
        public static void ReplaceNotifyIconText(NotifyIcon icon, string newText)
        {
            icon.Text = (newText != null ? newText : icon.Text);
        }
        #endregion

        /// <summary>
        /// Builds the texts for DEFAULT_LANGUAGE in code, so the program has a text for each of
        /// these keys even when no language file exists. Dictionary.Add throws on a repeated key,
        /// so each key may appear only once in this list. Adding a key here is enough for
        /// ComplementXmlDictionaries to copy it, with this text, into every language file on its
        /// next run.
        /// </summary>
        private static Dictionary<string, string> GetDefaultDictionary()
        {
            Dictionary<string, string> xmlDictionary = new Dictionary<string, string>();
            xmlDictionary.Add("additionals", "Dodatkowe");
            xmlDictionary.Add("active_base", "Aktywna baza");
            xmlDictionary.Add("equal_to_zero1", "zerowe");
            xmlDictionary.Add("equal_to_zero2", "Zerowa");
            xmlDictionary.Add("all_articles", "Wszystkie towary");
            xmlDictionary.Add("all", "Wszystkie");
            xmlDictionary.Add("allowed_documents_to_stocks", "Dozwolone dokumenty do magazynów");
            xmlDictionary.Add("always_overwrite_base", "Zawsze nadpisuj bazę");
            xmlDictionary.Add("api_base_id", "id_bazy_api");
            xmlDictionary.Add("article_base_has_been_overwritten", "Baza towarowa została nadpisana.");
            xmlDictionary.Add("article_code", "Kod towaru");
            xmlDictionary.Add("article_groups", "Grupy towarowe");
            xmlDictionary.Add("article_stocks", "Magazyny towarowe");
            xmlDictionary.Add("articles_balance", "Stany towarów");
            xmlDictionary.Add("articles_created_on_mc", "Towary dodane na terminalu.");
            xmlDictionary.Add("articles_has_been_exported_to_file_named", "Towary zostały weksportowane do pliku ");
            xmlDictionary.Add("articles_of_document", "Towary dokumentu");
            xmlDictionary.Add("articles_of_marked_article", "Towary podświetlonego dokumentu");
            xmlDictionary.Add("articles_price", "Cena towarów");
            xmlDictionary.Add("articles_quantity", "Ilość towarów");
            xmlDictionary.Add("as_new_base_named", "jako nową bazę o nazwie");
            xmlDictionary.Add("automatically_send_documents_to_erp_program", "Wysyłaj automatycznie dokumenty do programu magazynowego");
            xmlDictionary.Add("barcode", "Kod kreskowy");
            xmlDictionary.Add("base_and_template_not_overwritten", "Baza i szablon nie zostały nadpisane.");
            xmlDictionary.Add("base_and_template_overwritten", "Nadpisano bazę i szablon.");
            xmlDictionary.Add("base_as_entity", "Baza (podmiot)");
            xmlDictionary.Add("base_copy", "Kopia bazy");
            xmlDictionary.Add("base_id", "id_bazy");
            xmlDictionary.Add("base_import", "Import baz");
            xmlDictionary.Add("base_is_used_by_another_program", "Aktualnie baza danych jest wykorzystywana przez inny proces. Spróbuj ponownie za kilka sekund.");
            xmlDictionary.Add("base_name", "Nowa baza");
            xmlDictionary.Add("base_with_this_name_already_exists", "Baza o takiej nazwie już istnieje. Podaj inną nazwę.");
            xmlDictionary.Add("base", "Baza");
            // Some values carry \r\n or \n line breaks, or leading or trailing spaces and
            // punctuation. GetText returns them exactly as stored here, and SaveDictionaryToXml
            // writes them as element content.
            xmlDictionary.Add("bases_and_documents_comment", "Bazy i dokumenty zaimportowane do Serwera terminali z programu magazynowego \r\nlub z pliku tekstowego.");
            xmlDictionary.Add("bases_deletion_warning", "UWAGA! Pozostałe bazy zostaną usunięte z programu.");
            xmlDictionary.Add("bases_directory", "Folder bazy");
            xmlDictionary.Add("bases_documents", "Bazy/Dokumenty");
            xmlDictionary.Add("bases_loading", "Ladowanie_baz");
            xmlDictionary.Add("basic_login", "Logowanie uproszczone");
            xmlDictionary.Add("c_delete", "usun");
            xmlDictionary.Add("c_import", "import");
            xmlDictionary.Add("c_name", "nazwa");
            xmlDictionary.Add("choose_column_separator", "Wybierz separator kolumn");
            xmlDictionary.Add("choose_field", "Wybierz pole");
            xmlDictionary.Add("choosen_stocks", "Wybrane magazyny");
            xmlDictionary.Add("choosen", "Wybrane");
            xmlDictionary.Add("click_here_to_view", "Kliknij tu, aby go zobaczyć");
            xmlDictionary.Add("code_end_position", "Pozycja końcowa kodu");
            xmlDictionary.Add("code_like_empty_ean", "Kod jak pusty ean");
            xmlDictionary.Add("code_signature", "Sygnatura kodu");
            xmlDictionary.Add("code_suffix", "Sufiks kodu");
            xmlDictionary.Add("code", "kod ");
            xmlDictionary.Add("column", "kolumna");
            xmlDictionary.Add("column1", "Column1");
            xmlDictionary.Add("company", "Firma");
            xmlDictionary.Add("completing_date", "Data kompletacji");
            xmlDictionary.Add("completing", "Kompletacja");
            xmlDictionary.Add("content", "Zawartość");
            xmlDictionary.Add("contents_of_bases_or_documents_import", "Zawartość importu baz/dokumentów");
            xmlDictionary.Add("contents_of_documents_export", "Zawartość eksportu dokumentów");
            xmlDictionary.Add("count_of_articles", ", liczba towarów");
            xmlDictionary.Add("count_of_marked_documents", "Ilość zaznaczonych dokumentów");
            xmlDictionary.Add("creating_of_document", "Tworzenie dokumentu");
            xmlDictionary.Add("creating_template_and_bases_from_optima_resources", "Tworzenie szablonu i bazy z zasobów OPT!MA");
            xmlDictionary.Add("creating_template_and_bases_from_resources", "Tworzenie szablonu i bazy z zasobów");
            xmlDictionary.Add("creation_date", "Data utworzenia");
            xmlDictionary.Add("current_directory", "Bieżący folder");
            xmlDictionary.Add("date", "Data");
            xmlDictionary.Add("days_to_delete_documents", "Ilość dni, po których będą usuwane dokumenty");
            xmlDictionary.Add("default_listening_port_value", "Domyślny port nasłuchujący to: 8080");
            xmlDictionary.Add("default_settings", "Ustawienia domyślne");
            xmlDictionary.Add("defined_below", "Zdefiniowany poniżej");
            xmlDictionary.Add("deleting_base_template1", "Usuwa szablon bazy, ale nie usuwa bazy utworzonej na podstawie tego szablonu.");
            xmlDictionary.Add("dimensions", "Wymiary");
            xmlDictionary.Add("do_not_open_documents", "Nie otwieraj dokumentów");
            xmlDictionary.Add("document_exchange_directory", "Folder wymiany dokumentów");
            xmlDictionary.Add("document_has_been_deleted", "Dokument został usunięty.");
            xmlDictionary.Add("document_name", "Nazwa dokumentu");
            xmlDictionary.Add("document_positions_only", "tylko pozycje dokumentu");
            xmlDictionary.Add("document_type", "Typ dokumentu");
            xmlDictionary.Add("document", "Dokument: ");
            xmlDictionary.Add("documents_from_mc", "Dokumenty otrzymane z terminala.");
            xmlDictionary.Add("documents_import", "Import dokumentów");
            xmlDictionary.Add("documents_in_wastebin", "Dokumenty w koszu");
            xmlDictionary.Add("documents_to_completing", "Dokumenty do kompletacji");
            xmlDictionary.Add("documents", "Dokumenty");
            xmlDictionary.Add("element_name", "nazwa elementu");
            xmlDictionary.Add("enable_windows_authentication", "Włącz autentykację Windows");
            xmlDictionary.Add("end_of_work", "Koniec pracy");
            xmlDictionary.Add("enter_correct_quantity", "Wpisz porprawną ilość.");
            xmlDictionary.Add("enter_name_of_new_base", "Wpisz nazwę nowej bazy.");
            xmlDictionary.Add("enter_port", "Wpisz Port!");
            xmlDictionary.Add("enter_timeout", "Wpisz TimeOut!");
            xmlDictionary.Add("erp_program", "Program magazynowy");
            xmlDictionary.Add("error_invalid_format_at_line", "Błąd formatu liczby w lini");
            xmlDictionary.Add("error_no_code_and_name", "Brak elementów: kod, nazwa. Sprawdź ustawienia (zakładka import)");
            xmlDictionary.Add("error_no_such_directory", "Nie ma takiego foldera.");
            xmlDictionary.Add("error_no_such_file", "Nie odnaleziono takiego pliku.");
            xmlDictionary.Add("error_nor_base_or_template_created", "Nowa baza i szablon nie zostały utworzone.");
            xmlDictionary.Add("error_occured_base_not_refreshed", "Wystąpił błąd. Baza nie została odświeżona.");
            xmlDictionary.Add("error_reading_article_base", " Błąd odczytu szablonu bazy towarowej");
            xmlDictionary.Add("error_while_deleting_file_from_server", "Nie udało się usunąć dokumentu z Serwera terminali. \nUsuń dokument ręcznie (przycisk Usuń).");
            xmlDictionary.Add("error_while_deleting_file", "Błąd kasowania pliku");
            xmlDictionary.Add("ex", "Ex");
            xmlDictionary.Add("excel_xml", "Excela (XML)");
            xmlDictionary.Add("export_directory", "Folder eksportu");
            xmlDictionary.Add("export_to", "Eksport do");
            xmlDictionary.Add("export", "Eksport");
            xmlDictionary.Add("extra_codes_for_code", "Wielokody dla kodu");
            xmlDictionary.Add("extra_codes_quantity", "Ilość wielokodów");
            xmlDictionary.Add("extra_fields_names", "Nazwy pól dodatkowych");
            xmlDictionary.Add("extra_fields", "Pola dodatkowe");
            xmlDictionary.Add("f3", "p3");
            xmlDictionary.Add("field_name", "Nazwa pola");
            xmlDictionary.Add("field_with_new_name_is_empty", "Pole nowej nazwy jest puste.");
            xmlDictionary.Add("field1", "pole1");
            xmlDictionary.Add("field2", "pole2");
            xmlDictionary.Add("field3", "pole3");
            xmlDictionary.Add("file_kody_ok_used_by_another_process", "Plik 'kody.ok' został już wygenerowany i jest używany przez inny proces.");
            xmlDictionary.Add("file_transmission", "Transmisja pliku");
            xmlDictionary.Add("file", "Plik");
            xmlDictionary.Add("from_file", "z pliku");
            xmlDictionary.Add("gm", "Do GM też");
            xmlDictionary.Add("gross", "brutto");
            xmlDictionary.Add("headers_positions_footers", "nagłówki, pozycje,  stopki");
            xmlDictionary.Add("help", "Pomoc");
            xmlDictionary.Add("id", "id");
            xmlDictionary.Add("import_directory", "Folder importu");
            xmlDictionary.Add("import_from_file", "Import z pliku ");
            xmlDictionary.Add("import_success", "Import zakończony powodzeniem.");
            xmlDictionary.Add("import", "Import");
            xmlDictionary.Add("incorrect_column_amount", "- niepoprawną ilość kolumn\n");
            xmlDictionary.Add("indicated_manually", "Wskażę ręcznie");
            xmlDictionary.Add("ingoing_base_from_erp_program_comment", "(każdej bazie przychodzącej z programu magazynowego \ntrzeba będzie nadać nazwę, inaczej baza nie załaduje się \nna Serwer terminali i nie będzie można jej wczytać do kolektora)");
            xmlDictionary.Add("lack_of_articles_to_export", "Brak towarów do eksportu");
            xmlDictionary.Add("lack_of_base_to_load_extra_codes", "Brak bazy, do której można wczytać wielokody.");
            xmlDictionary.Add("lack_of_base", "Brak bazy.");
            xmlDictionary.Add("lack_of_documents", "Brak dokumentów");
            xmlDictionary.Add("lack_of_extra_codes", "brak wielokodów");
            xmlDictionary.Add("lack_of_file", "Brak pliku");
            xmlDictionary.Add("lack_of_marked_documents", "Brak zaznaczonych dokumentów");
            xmlDictionary.Add("lack_of_marked_positions", "Brak zaznaczonych pozycji");
            xmlDictionary.Add("lack_of_new_articles", "Brak nowych towarów.");
            xmlDictionary.Add("lack_of_stock", "Brak magazynu");
            xmlDictionary.Add("language", "Język");
            xmlDictionary.Add("listening_port", "Port nasłuchujący");
            xmlDictionary.Add("load_document_in_optima", "Wczytaj dokument w Optimie ikonką wczytania z kolektora danych");
            xmlDictionary.Add("log_server_failed_to_stop", "Nieudana próba zatrzymania serwera ---------");
            xmlDictionary.Add("log_server_finishing_work", "Kończę pracę ...");
            xmlDictionary.Add("log_server_load_from_subiekt", "Wczytałem z Subiekta");
            xmlDictionary.Add("log_server_reading_from_subiekt", "Czytam z Subiekta");
            xmlDictionary.Add("log_server_resume", "Wznowienie pracy serwera +++++++++++++");
            xmlDictionary.Add("log_server_server_no_response", "Serwer nie odpowiada *********");
            xmlDictionary.Add("log_server_start", "Włączenie Serwera ||||||||||||||");
            xmlDictionary.Add("log_server_stop", "Wyłączenie serwera ||||||||||||||||");
            xmlDictionary.Add("log_server_stopped", "Serwer zatrzymany ---------");
            xmlDictionary.Add("log_server_timeout", "TimeOut **********");
            xmlDictionary.Add("login_required_to_create_document", "Aby wystawić dokument musisz być zalogowany");
            xmlDictionary.Add("login_to_erp_error1", "Logowanie do programu magazynowego zakończone niepowodzeniem. \nPracujesz na bazach, które znajdują się w Serwerze terminali (brak odświeżania baz towarowych).");
            xmlDictionary.Add("login_to_optima", "Logowanie do Comarch OPT!MA");
            xmlDictionary.Add("login_to_subiekt", "Logowanie do Subiekt GT");
            xmlDictionary.Add("login", "Logowanie");
            xmlDictionary.Add("logon_success", "Zalogowano pooprawnie");
            xmlDictionary.Add("logout_success", "Wylogowano poprawnie.");
            xmlDictionary.Add("maximal_characters_8", "maks. 8 znaków");
            xmlDictionary.Add("mc_server_informations", "Serwer terminali - informacje");
            xmlDictionary.Add("mc_server", "Serwer terminali");
            xmlDictionary.Add("mc", "Terminal");
            xmlDictionary.Add("modules", "Moduły");
            xmlDictionary.Add("multiple_base_mode", "Tryb wielobazowy");
            xmlDictionary.Add("multiple_files", "Wiele plików");
            xmlDictionary.Add("n_documents_deleted1", " dokumenty zostały usunięte.");
            xmlDictionary.Add("n_documents_deleted2", " dokumentów zostało usuniętych.");
            xmlDictionary.Add("name_has_been_changed", "Nazwa została zmieniona.");
            xmlDictionary.Add("name_of_base_or_document", "Nazwa bazy/dokumentu");
            xmlDictionary.Add("name_of_import_file", "nazwa pliku importu");
            xmlDictionary.Add("name", "Nazwa");
            xmlDictionary.Add("net", "netto");
            xmlDictionary.Add("new_articles_export", "Eksport nowych towarów");
            xmlDictionary.Add("new_articles", "Nowe towary");
            xmlDictionary.Add("new_base_appeared", "Pojawiła się nowa baza, którą należy zaimportować do programu. Kliknij tu, aby zaimportować nową bazę.");
            xmlDictionary.Add("new_base", "Nowa baza");
            xmlDictionary.Add("new_bases", "Nowe bazy");
            xmlDictionary.Add("new_document_appeared", "Pojawił się nowy dokument. Kliknij tu, aby zobaczyć listę dokumentów.");
            xmlDictionary.Add("new_document_is_completed", "Nowy dokument skompletowany na terminalu");
            xmlDictionary.Add("new_document", "Nowy dokument skompletowany na terminalu");
            xmlDictionary.Add("new_settings_save_please_restart", "Nowe ustawienia zostały zapisane. \nProszę ponownie uruchomić program.");
            xmlDictionary.Add("new_settings_saved", "Zapisano nowe ustawienia.");
            xmlDictionary.Add("no_file_detected", "Nie wykryto pliku.");
            xmlDictionary.Add("number", "Numer");
            xmlDictionary.Add("ok", "Ok");
            xmlDictionary.Add("only_with_ean", "Tylko z EAN");
            xmlDictionary.Add("only_without_stock_movement", "Tylko bez skutku magazynowego");
            xmlDictionary.Add("opening_window_to_change_template", "Otwiera okno służące do zmieniania szablonu bazy.");
            xmlDictionary.Add("operating_mode", "Tryb pracy");
            xmlDictionary.Add("operator", "Operator");
            xmlDictionary.Add("optima", "Opt!ima");
            xmlDictionary.Add("other", "Inne");
            xmlDictionary.Add("overwrite_base", "nadpisując nim bazę ");
            xmlDictionary.Add("password", "Hasło:");
            xmlDictionary.Add("perform_add_template", "Dodaj szablon");
            xmlDictionary.Add("perform_add", "Dodaj");
            xmlDictionary.Add("perform_apply", "Zastosuj");
            xmlDictionary.Add("perform_cancel", "Anuluj");
            xmlDictionary.Add("perform_change_base_name", "Zmień nazwę bazy");
            xmlDictionary.Add("perform_change_name", "Zmień nazwę");
            xmlDictionary.Add("perform_change", "Zmień");
            xmlDictionary.Add("perform_close", "Zamknij");
            xmlDictionary.Add("perform_create", "Załóż");
            xmlDictionary.Add("perform_delete_article", "Usuń towar");
            xmlDictionary.Add("perform_delete_file", "Usuń plik");
            xmlDictionary.Add("perform_delete_marked", "Usuń podświetlone");
            xmlDictionary.Add("perform_delete_template", "Usuń szablon");
            xmlDictionary.Add("perform_delete", "Usuń");
            xmlDictionary.Add("perform_download_aip_sheet_optima", "Przełącz się w tryb DLL w ustawieniach i pobierz arkusz AIP w Optima ikonką wczytania z kolektora danych");
            xmlDictionary.Add("perform_edit_quantity", "Edytuj Ilość");
            xmlDictionary.Add("perform_edit_template", "Edytuj szablon");
            xmlDictionary.Add("perform_empty_wastebin", "Opróżnij kosz");
            xmlDictionary.Add("perform_end_app", "Koniec pracy");
            xmlDictionary.Add("perform_end", "Zakończ");
            xmlDictionary.Add("perform_execute", "Wykonaj");
            xmlDictionary.Add("perform_import_2", " importuj ");
            xmlDictionary.Add("perform_import_extra_codes", "Import wielokod.");
            xmlDictionary.Add("perform_import", "Importuj");
            xmlDictionary.Add("perform_load_new_articles", "wczytaj nowe towary");
            xmlDictionary.Add("perform_login", "Zaloguj");
            xmlDictionary.Add("perform_logout", "Wyloguj");
            xmlDictionary.Add("perform_nullify_balance_of_missing_positions", "zeruj stan brakujących pozycji");
            xmlDictionary.Add("perform_pick", "Wybierz");
            xmlDictionary.Add("perform_preview_file", "Podgląd pliku");
            xmlDictionary.Add("perform_print_label", "Drukuj metkę");
            xmlDictionary.Add("perform_print", "Drukuj");
            xmlDictionary.Add("perform_refresh_base", "Odśwież bazę");
            xmlDictionary.Add("perform_refresh_template_at_every_import", "Przy każdym wczytaniu z terminala odświeżać szablon");
            xmlDictionary.Add("perform_refresh", "Odśwież");
            xmlDictionary.Add("perform_restore", "Przywróć");
            xmlDictionary.Add("perform_save_file", "Zapisz plik: ");
            xmlDictionary.Add("perform_save_settings", "Zapisz ustawienia");
            xmlDictionary.Add("perform_save", "Zapisz");
            xmlDictionary.Add("perform_send", "Wyślij");
            xmlDictionary.Add("perform_show_extra_codes", "Pokaż wielokody");
            xmlDictionary.Add("perform_show", "Pokaż");
            xmlDictionary.Add("perform_start_server", "Włącz serwer");
            xmlDictionary.Add("perform_stop_server", "Zatrzymaj serwer");
            xmlDictionary.Add("period", "Okres");
            xmlDictionary.Add("pick_ai_inventory", "Wybierz inwentaryzacje AI");
            xmlDictionary.Add("pid", "pid");
            xmlDictionary.Add("port_is_occupied", "Port jest zajęty. \nZmień port nasłuchujący w Ustawienia->Ustawienia Serwera.");
            xmlDictionary.Add("positive", "dodatnie");
            xmlDictionary.Add("price_gross", "Cena brutto");
            xmlDictionary.Add("price_net", "Cena netto");
            xmlDictionary.Add("price_of_articles", "Cena towarów");
            xmlDictionary.Add("price_of_new_article", " Jaka cena w nowym towarze");
            xmlDictionary.Add("price_on_document", " Jaka cena na dokumencie ");
            xmlDictionary.Add("price_to_stock", "Cena do magazynu");
            xmlDictionary.Add("price", "Cena");
            xmlDictionary.Add("c_price", "cena");
            xmlDictionary.Add("printer", "Drukarka");
            xmlDictionary.Add("printers", "Drukarki");
            xmlDictionary.Add("quantity_from_document", "Ilość z dokumentu");
            xmlDictionary.Add("quantity_gm", "ilosc_gm");
            xmlDictionary.Add("quantity_precision", "Precyzja ilości");
            xmlDictionary.Add("quantity_scanned", "Ilość zeskanow.");
            xmlDictionary.Add("quantity", "ilosc");
            xmlDictionary.Add("question_delete_marked_documents", "Czy usunąć zaznaczone dokumenty?");
            xmlDictionary.Add("question_delete_marked_positions", "Czy usunąć zaznaczone pozycje?");
            xmlDictionary.Add("question_delete_marked_record", "Czy napewno chcesz usunąć podświetlony rekord?");
            xmlDictionary.Add("question_empty_wastebin", "Czy opróżnić cały kosz?");
            xmlDictionary.Add("question_end_app", "Czy zakończyć pracę programu");
            xmlDictionary.Add("question_export_success_delete_documents", "Eksport zakończony powodzeniem. Czy usunąć wyeksportowane dokumenty?");
            xmlDictionary.Add("question_print_all_labels_for_marked_bases", "Czy wydrukować wszystkie metki dla zaznaczonych baz?");
            xmlDictionary.Add("question_print_marked_documents", "Czy wydrukować zaznaczone dokumenty?");
            xmlDictionary.Add("question_restore_default_port_timeout", "Czy powrócić do ustawień domyślnych (Port nasłuchujący: 8080, TimeOut: 50)?");
            xmlDictionary.Add("refreshing_base_content_from_marked_template", "Odświeża zawartość bazy, która powstała z podświetlonego szablonu.");
            xmlDictionary.Add("save_settings", "zapamiętaj ustawienia");
            xmlDictionary.Add("section_name", "nazwa sekcji");
            xmlDictionary.Add("select_base_which_to_stay_in_program", "Wybierz bazę, która ma pozostać w programie");
            xmlDictionary.Add("select_document", "Wybierz dokument");
            xmlDictionary.Add("select_price", "Wybierz cenę");
            xmlDictionary.Add("select_stock", "Wybierz magazyn");
            xmlDictionary.Add("selection_of_work_base", "Wybór bazy roboczej");
            xmlDictionary.Add("send_inactive_articles", "Wysyłaj nieaktywne towary");
            xmlDictionary.Add("sending_of_document", "Wysyłanie dokumentu");
            xmlDictionary.Add("sending_of_documents", "Wysyłanie dokumentów ");
            xmlDictionary.Add("separator", "Separator");
            xmlDictionary.Add("server_functions", "Funkcje serwera");
            xmlDictionary.Add("server_has_been_adjusted_to_optima", "Nastąpiło dostosowanie Serwera terminali do zainstalowanej wersji \nprogramu Comarch OPT!MA. \nProszę zakończyć pracę Serwera terminali i uruchomić go ponownie.");
            xmlDictionary.Add("server_ip_addresses", "Adresy IP serwera");
            xmlDictionary.Add("server_settings", "Ustawienia Serwera");
            xmlDictionary.Add("server_start", "Start Serwera");
            xmlDictionary.Add("server_state_listening", "Serwer nasłuchuje");
            xmlDictionary.Add("server_state_stopped", "Serwer zatrzymany");
            xmlDictionary.Add("server", "Serwer");
            xmlDictionary.Add("settings_for_optima", "Ustawienia dla programu OPT!MA");
            xmlDictionary.Add("settings", "Ustawienia ");
            xmlDictionary.Add("shortages", "braki");
            xmlDictionary.Add("single_base_mode_selected", "Wybrano tryb pracy jednobazowy.");
            xmlDictionary.Add("single_base_mode", "Tryb jednobazowy");
            xmlDictionary.Add("status_preview", "Podgląd statusu");
            xmlDictionary.Add("status", "Status");
            xmlDictionary.Add("stock_of_document", "Magazyn dokumentu");
            xmlDictionary.Add("stock", "Magazyn");
            xmlDictionary.Add("subiekt_gt_basic_login_comment", "Logowanie uproszczone do programu SubiektGT jest możliwe \r\njeśli w programie magazynowym istnieje tylko jeden użytkownik.");
            xmlDictionary.Add("subiekt_incorrect_version_warning", "Pracujesz na wersji:  1.24 dd2 zatem część funkcji może nie działać poprawnie.");
            xmlDictionary.Add("subiekt_required_version_warning", "Uwaga : Serwer terminali wymaga Subiekt GT w wersji minimum 1.25.");
            xmlDictionary.Add("success_base_and_template_created", "Nową bazę i szablon zapisano poprawnie.");
            xmlDictionary.Add("target_stock", "Magazyn docelowy");
            xmlDictionary.Add("template_and_base_deleted", "Szablon i baza zostały usunięte.");
            xmlDictionary.Add("template_criterions", "Kryteria szablonu");
            xmlDictionary.Add("template_name", "Nazwa szablonu");
            xmlDictionary.Add("template_not_deleted", "Szablon nie został usunięty.");
            xmlDictionary.Add("template_usage_comment", "Szablon służy do określenia kryteriów, na podstawie których tworzona jest baza towarowa \r\nz zasobów programu magazynowego.");
            xmlDictionary.Add("templates", "Szablony");
            xmlDictionary.Add("timeout", "TimeOut");
            xmlDictionary.Add("to_name", "na nazwę: ");
            xmlDictionary.Add("trading_partner", "Kontrahent");
            xmlDictionary.Add("transmission_is_active_try_later", "Trwa transmisja do/z terminala. Spróbuj ponownie za kilka sekund.");
            xmlDictionary.Add("txt_file", "Pliku TXT");
            xmlDictionary.Add("type", "Typ");
            xmlDictionary.Add("unable_to_open_help_file", "Nie można otworzyć pliku pomocy.");
            xmlDictionary.Add("use_modules", "Użyj modułów");
            xmlDictionary.Add("user_is_logged", "Jesteś zalogowany.");
            xmlDictionary.Add("user_is_not_logged", "Jesteś wylogowany");
            xmlDictionary.Add("user", "Użytkownik");
            xmlDictionary.Add("username_sql", "Użytkownik (SQL)");
            xmlDictionary.Add("username", "Użytkownik");
            xmlDictionary.Add("warning_base_name_is_occupied", "Baza o podanej nazwie już istnieje. Podaj inną nazwę.");
            xmlDictionary.Add("warning_empty_field_name", "Pole Nazwa nie może być puste.");
            xmlDictionary.Add("warning_exchange_directory_not_defined", "Folder wymiany musi być zdefiniowany.");
            xmlDictionary.Add("warning_import_required_data", "Import musi zawierać conajmniej kod i nazwę");
            xmlDictionary.Add("warning_lack_of_import_parameters", "Ustaw parametry importu w ustawieniach.");
            xmlDictionary.Add("warning_measurement_unit", "JM pomocnicza może być tylko w trzecim polu dodatkowym");
            xmlDictionary.Add("warning_no_data_in_erp_program", "Nie można utworzyć bazy z powodu braku danych z programu magazynowego.");
            xmlDictionary.Add("warning_no_erp_program_set", "Brak określonego programu magazynowego. Stworzenie szablonu jest niemożliwe.");
            xmlDictionary.Add("warning_no_positions_loaded", "Nie wczytano ani jednej pozycji. Sprawdź nazwę sekcji i elementów w ustawieniach.");
            xmlDictionary.Add("warning_port_is_incorrect", "Podany port jest niewłaściwy!");
            xmlDictionary.Add("warning_too_low_timeout", "Za mały TimeOut!");
            xmlDictionary.Add("warning_user_is_not_logged", "Jesteś wylogowany z programu magazynowego. \nMożesz się zalogować przechodząc do: Plik->Ustawienia->Program magazynowy");
            xmlDictionary.Add("warning_vendor_code", "Kod dostawcy może być tylko w pierwszym polu dodatkowym");
            xmlDictionary.Add("warning_zebra_tlp2824", "Zdefiniuj w opcjach drukarkę Zebra TLP 2824 lub zmień nazwę drukarki kompatybilnej na *2824*");
            xmlDictionary.Add("wastebin", "Kosz");
            xmlDictionary.Add("weak_transfer", "Słaby transfer");
            xmlDictionary.Add("weight_codes", "Kody Wagowe");
            xmlDictionary.Add("weight_end_position_g", "Pozycja końc.wagi (gramy)");
            xmlDictionary.Add("weight_end_position_kg", "Pozycja końcowa wagi (kg)");
            xmlDictionary.Add("weight_start_position_g", "Pozycja pocz.wagi (gramy)");
            xmlDictionary.Add("weight_start_position_kg", "Pozycja początk.wagi (kg)");
            xmlDictionary.Add("which_stock", " Jaki magazyn");
            xmlDictionary.Add("server_state_listening2", "Nasłuchuje ...");
            xmlDictionary.Add("c_quantity", "ilość");
            xmlDictionary.Add("groups", "Grupy");
            xmlDictionary.Add("stocks", "Magazyny");
            xmlDictionary.Add("balances", "Stany");
            xmlDictionary.Add("error_creating_attribute","Błąd zakładania atrybutu");
            xmlDictionary.Add("tabulator","Tabulator");
            xmlDictionary.Add("space","Spacja");
            xmlDictionary.Add("semicolon","Średnik");
            xmlDictionary.Add("comma","Przecinek");
            xmlDictionary.Add("article_name","Nazwa towaru");
            xmlDictionary.Add("u_field1","Pole1");
            xmlDictionary.Add("u_field2","Pole2");
            xmlDictionary.Add("u_field3","Pole3");
            xmlDictionary.Add("none","Brak");
            xmlDictionary.Add("trading_partner_id", "ID kontrahenta");
            xmlDictionary.Add("one_remaining_dataseft_left", "W programie została tylko baza");
            xmlDictionary.Add("error_detected_in_file", "W pliku wykryto błąd");
            xmlDictionary.Add("fix_the_file", "Jeśli chcesz importować ten plik popraw jego zawartość.");
            xmlDictionary.Add("question_delete_template", "Czy usunąć szablon");
            xmlDictionary.Add("dataset_content_refreshed", "Zawartość bazy utworzonej na podstawie szablonu została odświeżona.");
            xmlDictionary.Add("fix_the_file_or_delete_it", "Popraw zawartość pliku lub go usuń.");
            // Key for the notice shown after a language change. The new language only takes effect
            // at the next start because the cached custom dictionary is kept, as described at
            // SetCurrentLanguage.
            xmlDictionary.Add("language_change_notification", "Aby zmiana języka została zastosowana, należy zrestartować program.");

            return xmlDictionary;
        }

        /// <summary>
        /// Writes the built-in set to the folder as the default-language file, creating the folder
        /// if needed. ComplementXmlDictionaries calls it when no usable language file exists yet.
        /// </summary>
        private static void SaveDefaultDictionaryToXml()
        {
            Dictionary<string, string> dictionary = GetDefaultDictionaryInstance();
            SaveDictionaryToXml(dictionary, DEFAULT_LANGUAGE);
        }

        /// <summary>
        /// Brings the language files in line with the built-in key set. With no usable files, or no
        /// folder at all, it writes the built-in texts as the default-language file. Otherwise it
        /// reads each file found, adds any key the file lacks using the built-in text, and rewrites
        /// the file only when something was added, so files that are already complete are left
        /// untouched. Example: a file declaring lang en with two keys missing gains those two
        /// entries in the default language's wording and is written back.
        /// </summary>
        public static void ComplementXmlDictionaries()
        {
            Dictionary<string, string> xmlFiles = GetDictionaryFiles();

            // GetDictionaryFiles returns null when the folder is missing or holds no .xml files.
            // It returns an empty dictionary when .xml files exist but none parsed or none
            // declared a language, so both cases lead to writing the default file.
            if (xmlFiles == null || xmlFiles.Count == 0)
            {
                SaveDefaultDictionaryToXml();
            }
            else
            {
                Dictionary<string, string> dictionary;

                foreach (KeyValuePair<string, string> xmlFile in xmlFiles)
                {
                    // The file is read from its own path, which need not follow the language_
                    // naming.
                    dictionary = GetDictionaryFromXml(xmlFile.Value);

                    // The built-in dictionary is only the source here. The file's dictionary is
                    // the target, so its own texts and any extra keys it holds are kept.
                    if (ComplementDictionary(dictionary, GetDefaultDictionaryInstance()) > 0)
                    {
                        // Saves under the language key, not the path the file was read from, so
                        // the output always goes to language_<lang>.xml in XML_DIRECTORY. Example:
                        // mine.xml declaring lang en is written out as language_en.xml, and
                        // mine.xml itself stays as it was.
                        SaveDictionaryToXml(dictionary, xmlFile.Key);
                    }

                }
            }


        }

        //Return a number of amended fields
        private static int ComplementDictionary(Dictionary<string, string> target, Dictionary<string, string> source)
        {
            // Copies into target each source entry whose key the target lacks and counts the
            // copies; entries already in target keep their values. Example: a target holding ok
            // and help, given a source holding ok, help and none, gains none, and the method
            // returns 1. A null target or source leaves the count at 0, so the caller does not
            // save.
            int amendedFields = 0;

            if (target != null && source != null)
            {
                foreach (KeyValuePair<string, string> item in source)
                {
                    if (target.ContainsKey(item.Key) == false)
                    {
                        target.Add(item.Key, item.Value);
                        amendedFields++;
                    }

                }

            }

            return amendedFields;
        }

        /// <summary>
        /// Writes the dictionary as an XML document made of a comment node, then a root dictionary
        /// element whose lang attribute is the language. The root holds one text element per entry,
        /// with the key as attribute and the text as content, in the dictionary's enumeration
        /// order. The file is XML_DIRECTORY/language_&lt;language&gt;.xml and replaces any existing
        /// file of that name; the folder is created first when missing.
        /// </summary>
        private static void SaveDictionaryToXml(Dictionary<string, string> dictionary, string language)
        {
            XDocument xDoc = new XDocument();
            XElement dictionaryTag = new XElement(ROOT_TAG_NAME);
            // Set before any child is added, lang is the root's only attribute and so its first
            // one, which is what GetXmlLanguage reads back.
            dictionaryTag.SetAttributeValue(ATTRIBUTE_LANGUAGE, language);
            XComment commentTag = new XComment("RALDANEX Server text dictionary");
            XElement textTag;

            foreach (KeyValuePair<string, string> item in dictionary)
            {
                textTag = new XElement(TEXT_TAG_NAME);
                textTag.SetValue(item.Value);
                // The content is set before the key attribute, but key is the element's only
                // attribute and therefore its FirstAttribute, which GetDictionaryFromXml relies
                // on.
                textTag.SetAttributeValue(ATTRIBUTE_TEXT_NAME, item.Key);
                dictionaryTag.Add(textTag);
            }

            xDoc.Add(commentTag);
            xDoc.Add(dictionaryTag);

            if (Directory.Exists(XML_DIRECTORY) == false)
            {
                Directory.CreateDirectory(XML_DIRECTORY);
            }

            // Only NotSupportedException, raised for a path in an unsupported format, is caught,
            // and the file is then not written. Any other exception from Save or from creating the
            // folder propagates to the caller.
            try
            {
                xDoc.Save(Path.Combine(XML_DIRECTORY, XML_FILE_BEGINNING + language + ".xml"));
            }
            catch (NotSupportedException)
            {
            }

        }

        //Returns dictionary <language,path_to_file>
        public static Dictionary<string, string> GetDictionaryFiles()
        {
            // Starts as null and stays null when the folder is missing, since
            // DirectoryNotFoundException is caught below, or when it holds no .xml files. Callers
            // test for null before using the result.
            Dictionary<string, string> xmlFiles = null;

            try
            {
                string[] xmlLanguageFiles = Directory.GetFiles(XML_DIRECTORY, XML_FILE_FILTER, SearchOption.TopDirectoryOnly);

                if (xmlLanguageFiles.Length > 0)
                {
                    xmlFiles = new Dictionary<string, string>();

                    foreach (string xmlLanguageFile in xmlLanguageFiles)
                    {
                        try
                        {
                            // Each file is parsed in full just to read its language. A file that
                            // is not well-formed XML raises XmlException. A root without
                            // attributes gives a null key, which Add rejects with
                            // ArgumentNullException, a kind of ArgumentException. Both are caught,
                            // so such files are skipped. A second file declaring a language
                            // already seen also raises ArgumentException, so the file
                            // Directory.GetFiles lists first wins, and that order is not
                            // guaranteed.
                            xmlFiles.Add(GetXmlLanguage(xmlLanguageFile), xmlLanguageFile);
                        }
                        catch (XmlException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
            }
            return xmlFiles;
        }

        /// <summary>
        /// Returns the value of the root element's first attribute, whatever its name, or null when
        /// the root has none; files written by SaveDictionaryToXml carry only lang there. Load
        /// failures are not caught here and go to GetDictionaryFiles, which catches XmlException.
        /// </summary>
        private static string GetXmlLanguage(string fileName)
        {
            string language = null;
            XDocument xDoc = new XDocument();
            xDoc = XDocument.Load(fileName);
            XElement root = xDoc.Root;
            if (root.FirstAttribute != null)
            {
                language = root.FirstAttribute.Value;
            }
            return language;

        }

        /// <summary>
        /// Reads every text element found below a dictionary element into a key-to-text map, taking
        /// the key from the element's first attribute and the text from its content. A missing file
        /// yields an empty dictionary rather than null. That result is cached as the custom
        /// dictionary, and every lookup in it then falls through to the built-in texts.
        /// </summary>
        private static Dictionary<string, string> GetDictionaryFromXml(string fileName)
        {
            Dictionary<string, string> xmlDictionary = new Dictionary<string, string>();

            if (File.Exists(fileName))
            {
                XDocument xdoc = new XDocument();

                xdoc = XDocument.Load(fileName);

                foreach (XElement tag in xdoc.Descendants(ROOT_TAG_NAME).Descendants(TEXT_TAG_NAME))
                {
                    // A repeated key makes Add throw, and a text element with no attribute makes
                    // FirstAttribute null so the lookup throws; neither exception is caught in
                    // this method.
                    xmlDictionary.Add(tag.FirstAttribute.Value, tag.Value);
                }
            }

            return xmlDictionary;
        }


        /// <summary>
        /// Returns the text for a key in the current language, the built-in text when the language
        /// file lacks the key, or null when neither dictionary has it. Example: with an en file
        /// loaded that lacks help, GetText of help returns the built-in text, and a key found in
        /// neither returns null, which the Replace methods treat as leave unchanged.
        /// </summary>
        public static string GetText(string key)
        {

            //Obtain instances
            Dictionary<string, string> customDictionary;
            Dictionary<string, string> defaultDictionary;
            string text=null;

            // Only DirectoryNotFoundException is caught around the custom lookup. An XML parsing
            // error or a duplicate key from loading the file propagates to the caller, and the
            // built-in fallback below is then not reached.
            try
            {
                customDictionary = GetCustomDictionaryInstance();

                if (customDictionary != null && customDictionary.ContainsKey(key))
                {
                    text = customDictionary[key];
                }

            }
            catch (DirectoryNotFoundException)
            {
                //Directory Languages doesn't exist
            }

            // text is still null here when no custom dictionary is loaded, when the folder is
            // missing or when the file lacks the key; the built-in lookup covers all three cases.
            if (text == null)
            {
                defaultDictionary = GetDefaultDictionaryInstance();
                // Dictionary.ContainsKey throws ArgumentNullException on a null key, so GetText of
                // null throws here if it has not already thrown in the custom lookup.
                if (defaultDictionary.ContainsKey(key))
                {
                    text = defaultDictionary[key];
                }
            }

            return text;
        }
    }
}
