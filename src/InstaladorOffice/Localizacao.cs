/*
 * Translates fixed interface strings into a language chosen by culture name, using a two-level
 * table keyed first by source text and then by culture. The static constructor fills the table
 * once through the private add helper. After that the public translate method only reads it, so
 * the table stays the same for the life of the class. A lookup tries the exact culture name first,
 * then any stored culture with the same language part, and finally returns the source text
 * unchanged. As a result, a caller passing a non-null key always gets back a displayable string.
 */
using System.Collections.Generic;
using System.Globalization;

namespace InstaladorOffice
{
    /// <summary>
    /// Because the class is static, the whole program shares one table and no instance has to be
    /// created or passed between forms.
    /// </summary>
    public static class Localizacao
    {
        /// <summary>
        /// The outer key is the source text exactly as callers write it, and the inner key is a
        /// culture name such as "pt-BR". Both dictionaries use the default case-sensitive ordinal
        /// comparer, so "INSTALL" and "Install", or "Idioma:" and "Idioma", are different keys.
        /// Only the add helper writes to this field.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> traducoes = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The runtime runs this once, before the first member of the class is used, so
        /// TraduzirTexto never sees a half-filled table. If any initializer here threw, every later
        /// use of the class would fail with TypeInitializationException.
        /// </summary>
        static Localizacao()
        {
            // Inicializar o dicionário com as traduções
            AdicionarTraducao("INSTALL", new Dictionary<string, string>
            {
                { "pt-BR", "INSTALAR" },
                { "pt-PT", "INSTALAR" },
                { "en-US", "INSTALL" },
                { "es-ES", "INSTALAR" },
                { "fr-FR", "INSTALLER" },
                { "de-DE", "INSTALLIEREN" },
                { "it-IT", "INSTALLARE" },
                { "nl-NL", "INSTALLEREN" },
                { "pl-PL", "INSTALUJ" },
                { "sv-SE", "INSTALLERA" },
                { "da-DK", "INSTALLER" },
                { "nb-NO", "INSTALLER" },
                { "fi-FI", "ASENNA" },
                { "el-GR", "ΕΓΚΑΤΑΣΤΑΣΗ" },
                { "tr-TR", "YÜKLE" },
                { "cs-CZ", "INSTALOVAT" },
                { "hu-HU", "TELEPÍTÉS" },
                { "ro-RO", "INSTALARE" },
                { "bg-BG", "ИНСТАЛИРАЙ" },
                { "hr-HR", "INSTALIRAJ" },
                { "sk-SK", "INŠTALOVAŤ" },
                { "sl-SI", "NAMESTI" },
                { "lt-LT", "ĮDIEGTI" },
                { "lv-LV", "INSTALĒT" },
                { "et-EE", "INSTALLI" },
                { "ja-JP", "インストール" },
                { "ko-KR", "설치" },
                { "zh-CN", "安装" },
                { "ar-SA", "تثبيت" },
                { "ru-RU", "УСТАНОВИТЬ" }
            });

            // This label has no colon, while "Idioma:" is registered as its own entry further
            // down. The two lookups are independent, so a wording change must be made in whichever
            // entry the caller actually passes.
            AdicionarTraducao("Language", new Dictionary<string, string>
            {
                { "pt-BR", "Idioma" },
                { "pt-PT", "Idioma" },
                { "en-US", "Language" },
                { "es-ES", "Idioma" },
                { "fr-FR", "Langue" },
                { "de-DE", "Sprache" },
                { "it-IT", "Lingua" },
                { "nl-NL", "Taal" },
                { "pl-PL", "Język" },
                { "sv-SE", "Språk" },
                { "da-DK", "Sprog" },
                { "nb-NO", "Språk" },
                { "fi-FI", "Kieli" },
                { "el-GR", "Γλώσσα" },
                { "tr-TR", "Dil" },
                { "cs-CZ", "Jazyk" },
                { "hu-HU", "Nyelv" },
                { "ro-RO", "Limbă" },
                { "bg-BG", "Език" },
                { "hr-HR", "Jezik" },
                { "sk-SK", "Jazyk" },
                { "sl-SI", "Jezik" },
                { "lt-LT", "Kalba" },
                { "lv-LV", "Valoda" },
                { "et-EE", "Keel" },
                { "ja-JP", "言語" },
                { "ko-KR", "언어" },
                { "zh-CN", "语言" },
                { "ar-SA", "اللغة" },
                { "ru-RU", "Язык" }
            });

            // Inside each block, the collection initializer calls Add for every pair. Listing the
            // same culture twice in one block would therefore throw during static initialization,
            // while repeating the same word for different cultures is fine.
            AdicionarTraducao("Version", new Dictionary<string, string>
            {
                { "pt-BR", "Versão" },
                { "pt-PT", "Versão" },
                { "en-US", "Version" },
                { "es-ES", "Versión" },
                { "fr-FR", "Version" },
                { "de-DE", "Version" },
                { "it-IT", "Versione" },
                { "nl-NL", "Versie" },
                { "pl-PL", "Wersja" },
                { "sv-SE", "Version" },
                { "da-DK", "Version" },
                { "nb-NO", "Versjon" },
                { "fi-FI", "Versio" },
                { "el-GR", "Έκδοση" },
                { "tr-TR", "Sürüm" },
                { "cs-CZ", "Verze" },
                { "hu-HU", "Verzió" },
                { "ro-RO", "Versiune" },
                { "bg-BG", "Версия" },
                { "hr-HR", "Verzija" },
                { "sk-SK", "Verzia" },
                { "sl-SI", "Različica" },
                { "lt-LT", "Versija" },
                { "lv-LV", "Versija" },
                { "et-EE", "Versioon" },
                { "ja-JP", "バージョン" },
                { "ko-KR", "버전" },
                { "zh-CN", "版本" },
                { "ar-SA", "الإصدار" },
                { "ru-RU", "Версия" }
            });

            // This is a separate key from "Arquitetura:". A caller passing "Architecture:"
            // (English with a colon) matches neither and gets that text back as-is.
            AdicionarTraducao("Architecture", new Dictionary<string, string>
            {
                { "pt-BR", "Arquitetura" },
                { "pt-PT", "Arquitetura" },
                { "en-US", "Architecture" },
                { "es-ES", "Arquitectura" },
                { "fr-FR", "Architecture" },
                { "de-DE", "Architektur" },
                { "it-IT", "Architettura" },
                { "nl-NL", "Architectuur" },
                { "pl-PL", "Architektura" },
                { "sv-SE", "Arkitektur" },
                { "da-DK", "Arkitektur" },
                { "nb-NO", "Arkitektur" },
                { "fi-FI", "Arkkitehtuuri" },
                { "el-GR", "Αρχιτεκτονική" },
                { "tr-TR", "Mimari" },
                { "cs-CZ", "Architektura" },
                { "hu-HU", "Architektúra" },
                { "ro-RO", "Arhitectură" },
                { "bg-BG", "Архитектура" },
                { "hr-HR", "Arhitektura" },
                { "sk-SK", "Architektúra" },
                { "sl-SI", "Arhitektura" },
                { "lt-LT", "Architektūra" },
                { "lv-LV", "Arhitektūra" },
                { "et-EE", "Arhitektuur" },
                { "ja-JP", "アーキテクチャ" },
                { "ko-KR", "아키텍처" },
                { "zh-CN", "架构" },
                { "ar-SA", "البنية" },
                { "ru-RU", "Архитектура" }
            });

            // The three trailing dots are part of the key. Passing "Downloading Office" without
            // them finds no entry and returns the untranslated text.
            AdicionarTraducao("Downloading Office...", new Dictionary<string, string>
            {
                { "pt-BR", "Baixando Office..." },
                { "pt-PT", "A transferir Office..." },
                { "en-US", "Downloading Office..." },
                { "es-ES", "Descargando Office..." },
                { "fr-FR", "Téléchargement d'Office..." },
                { "de-DE", "Office wird heruntergeladen..." },
                { "it-IT", "Download di Office in corso..." },
                { "nl-NL", "Office downloaden..." },
                { "pl-PL", "Pobieranie Office..." },
                { "sv-SE", "Laddar ner Office..." },
                { "da-DK", "Downloader Office..." },
                { "nb-NO", "Laster ned Office..." },
                { "fi-FI", "Ladataan Office..." },
                { "el-GR", "Λήψη του Office..." },
                { "tr-TR", "Office indiriliyor..." },
                { "cs-CZ", "Stahování Office..." },
                { "hu-HU", "Office letöltése..." },
                { "ro-RO", "Se descarcă Office..." },
                { "bg-BG", "Изтегляне на Office..." },
                { "hr-HR", "Preuzimanje Office..." },
                { "sk-SK", "Sťahovanie Office..." },
                { "sl-SI", "Prenašanje Office..." },
                { "lt-LT", "Atsisiunčiamas Office..." },
                { "lv-LV", "Lejupielādē Office..." },
                { "et-EE", "Office'i allalaadimine..." },
                { "ja-JP", "Office をダウンロード中..." },
                { "ko-KR", "Office 다운로드 중..." },
                { "zh-CN", "正在下载 Office..." },
                { "ar-SA", "جاري تنزيل Office..." },
                { "ru-RU", "Загрузка Office..." }
            });

            // As with the download message, the ellipsis must match exactly. The pt-BR and pt-PT
            // values differ here, so the exact-culture step decides which Portuguese wording is
            // shown.
            AdicionarTraducao("Starting installation...", new Dictionary<string, string>
            {
                { "pt-BR", "Iniciando instalação..." },
                { "pt-PT", "A iniciar a instalação..." },
                { "en-US", "Starting installation..." },
                { "es-ES", "Iniciando instalación..." },
                { "fr-FR", "Démarrage de l'installation..." },
                { "de-DE", "Installation wird gestartet..." },
                { "it-IT", "Avvio dell'installazione..." },
                { "nl-NL", "Installatie starten..." },
                { "pl-PL", "Rozpoczynanie instalacji..." },
                { "sv-SE", "Startar installation..." },
                { "da-DK", "Starter installation..." },
                { "nb-NO", "Starter installasjon..." },
                { "fi-FI", "Aloitetaan asennus..." },
                { "el-GR", "Έναρξη εγκατάστασης..." },
                { "tr-TR", "Kurulum başlatılıyor..." },
                { "cs-CZ", "Spouštění instalace..." },
                { "hu-HU", "Telepítés indítása..." },
                { "ro-RO", "Se începe instalarea..." },
                { "bg-BG", "Стартиране на инсталацията..." },
                { "hr-HR", "Pokretanje instalacije..." },
                { "sk-SK", "Spúšťanie inštalácie..." },
                { "sl-SI", "Začenjanje namestitve..." },
                { "lt-LT", "Pradedama diegti..." },
                { "lv-LV", "Tiek sākta instalēšana..." },
                { "et-EE", "Installimine algab..." },
                { "ja-JP", "インストールを開始しています..." },
                { "ko-KR", "설치 시작 중..." },
                { "zh-CN", "正在开始安装..." },
                { "ar-SA", "جاري بدء التثبيت..." },
                { "ru-RU", "Начало установки..." }
            });

            // The key is Portuguese, but the values are not word-for-word translations of it:
            // en-US yields "License Validation". For a culture with no entry and no same-language
            // entry, the Portuguese key itself is what appears on screen.
            AdicionarTraducao("Introduza sua chave de produto", new Dictionary<string, string>
            {
                { "pt-BR", "Introduza sua chave de produto" },
                { "pt-PT", "Introduza sua chave de produto" },
                { "en-US", "License Validation" },
                { "es-ES", "Validación de Licencia" },
                { "fr-FR", "Validation de Licence" },
                { "de-DE", "Lizenzvalidierung" },
                { "it-IT", "Convalida della Licenza" },
                { "nl-NL", "Licentievalidatie" },
                { "pl-PL", "Walidacja Licencji" },
                { "sv-SE", "Licensvalidering" },
                { "da-DK", "Licensvalidering" },
                { "nb-NO", "Lisensvalidering" },
                { "fi-FI", "Lisenssin Vahvistus" },
                { "el-GR", "Επικύρωση Άδειας" },
                { "tr-TR", "Lisans Doğrulama" },
                { "cs-CZ", "Ověření Licence" },
                { "hu-HU", "Licenc Érvényesítés" },
                { "ro-RO", "Validare Licență" },
                { "bg-BG", "Валидиране на Лиценз" },
                { "hr-HR", "Provjera Licence" },
                { "sk-SK", "Overenie Licencie" },
                { "sl-SI", "Preverjanje Licence" },
                { "lt-LT", "Licencijos Patvirtinimas" },
                { "lv-LV", "Licences Validācija" },
                { "et-EE", "Litsentsi Kinnitamine" },
                { "ja-JP", "ライセンス検証" },
                { "ko-KR", "라이선스 검증" },
                { "zh-CN", "许可证验证" },
                { "ar-SA", "التحقق من الترخيص" },
                { "ru-RU", "Проверка лицензии" }
            });

            // Long sentence keys must match the caller's literal character for character,
            // including the final colon and spacing. Otherwise the literal is returned
            // untranslated.
            AdicionarTraducao("Digite seu email de compra para verificar sua licença:", new Dictionary<string, string>
            {
                { "pt-BR", "Digite seu email de compra para verificar sua licença:" },
                { "pt-PT", "Introduza o seu email de compra para verificar a sua licença:" },
                { "en-US", "Enter your purchase email to verify your license:" },
                { "es-ES", "Ingrese su correo electrónico de compra para verificar su licencia:" },
                { "fr-FR", "Entrez votre email d'achat pour vérifier votre licence:" },
                { "de-DE", "Geben Sie Ihre Kauf-E-Mail ein, um Ihre Lizenz zu überprüfen:" },
                { "it-IT", "Inserisci la tua email di acquisto per verificare la tua licenza:" },
                { "nl-NL", "Voer je aankoop e-mail in om je licentie te verifiëren:" },
                { "pl-PL", "Wprowadź swój email zakupowy, aby zweryfikować licencję:" },
                { "sv-SE", "Ange din inköps e-post för att verifiera din licens:" },
                { "da-DK", "Indtast din købs e-mail for at bekræfte din licens:" },
                { "nb-NO", "Skriv inn e-posten din fra kjøpet for å verifisere lisensen:" },
                { "fi-FI", "Syötä ostosähköpostiosoitteesi lisenssin tarkistamiseksi:" },
                { "el-GR", "Εισάγετε το email αγοράς σας για να επαληθεύσετε την άδειά σας:" },
                { "tr-TR", "Lisansınızı doğrulamak için satın alma e-postanızı girin:" },
                { "cs-CZ", "Zadejte svůj nákupní e-mail pro ověření licence:" },
                { "hu-HU", "Adja meg a vásárlási e-mail címét a licenc ellenőrzéséhez:" },
                { "ro-RO", "Introduceți adresa de email de achiziție pentru a verifica licența:" },
                { "bg-BG", "Въведете имейла си за покупка за проверка на лиценза:" },
                { "hr-HR", "Unesite svoju e-poštu za kupnju za provjeru licence:" },
                { "sk-SK", "Zadajte svoj nákupný e-mail na overenie licencie:" },
                { "sl-SI", "Vnesite svoj nakupni e-poštni naslov za preverjanje licence:" },
                { "lt-LT", "Įveskite pirkimo el. paštą, kad patikrintumėte licenciją:" },
                { "lv-LV", "Ievadiet savu pirkuma e-pastu, lai pārbaudītu licenci:" },
                { "et-EE", "Sisestage oma ostu e-post litsentsi kontrollimiseks:" },
                { "ja-JP", "ライセンスを確認するために購入時のメールアドレスを入力してください:" },
                { "ko-KR", "라이선스를 확인하려면 구매 이메일을 입력하세요:" },
                { "zh-CN", "输入您的购买电子邮件以验证许可证:" },
                { "ar-SA", "أدخل بريدك الإلكتروني الخاص بالشراء للتحقق من الترخيص:" },
                { "ru-RU", "Введите вашу электронную почту покупки для проверки лицензии:" }
            });

            // The pt-BR and pt-PT values repeat the key, so for those cultures a successful lookup
            // and the untranslated fallback show the same text.
            AdicionarTraducao("Chave de produto:", new Dictionary<string, string>
            {
                { "pt-BR", "Chave de produto:" },
                { "pt-PT", "Chave de produto:" },
                { "en-US", "Product key:" },
                { "es-ES", "Clave de producto:" },
                { "fr-FR", "Clé de produit:" },
                { "de-DE", "Produkt Schlüssel:" },
                { "it-IT", "Chiave di prodotto:" },
                { "nl-NL", "Productsleutel:" },
                { "pl-PL", "Klucz produktu:" },
                { "sv-SE", "Produktnyckel:" },
                { "da-DK", "Produktnøgle:" },
                { "nb-NO", "Produktnøkkel:" },
                { "fi-FI", "Tuoteavain:" },
                { "el-GR", "Άδεια:" },
                { "tr-TR", "Ürün Anahtarı:" },
                { "cs-CZ", "Klíč produktu:" },
                { "hu-HU", "Termékkulcs:" },
                { "ro-RO", "Cheie de produs:" },
                { "bg-BG", "Ключ на продукт:" },
                { "hr-HR", "Ključ proizvoda:" },
                { "sk-SK", "Kľúč produktu:" },
                { "sl-SI", "Ključ produkta:" },
                { "lt-LT", "Produkto raktas:" },
                { "lv-LV", "Produkta atslēga:" },
                { "et-EE", "Produkti võti:" },
                { "ja-JP", "ライセンス:" },
                { "ko-KR", "라이선스:" },
                { "zh-CN", "许可证:" },
                { "ar-SA", "الترخيص:" },
                { "ru-RU", "Лицензия:" }
            });

            // The key is upper case, and the comparison is case-sensitive, so a caller passing
            // "Verificar" would get "Verificar" back for every culture.
            AdicionarTraducao("VERIFICAR", new Dictionary<string, string>
            {
                { "pt-BR", "VERIFICAR" },
                { "pt-PT", "VERIFICAR" },
                { "en-US", "VERIFY" },
                { "es-ES", "VERIFICAR" },
                { "fr-FR", "VÉRIFIER" },
                { "de-DE", "ÜBERPRÜFEN" },
                { "it-IT", "VERIFICARE" },
                { "nl-NL", "VERIFIËREN" },
                { "pl-PL", "WERYFIKUJ" },
                { "sv-SE", "VERIFIERA" },
                { "da-DK", "BEKRÆFT" },
                { "nb-NO", "VERIFISER" },
                { "fi-FI", "TARKISTA" },
                { "el-GR", "ΕΠΑΛΗΘΕΥΣΗ" },
                { "tr-TR", "DOĞRULA" },
                { "cs-CZ", "OVĚŘIT" },
                { "hu-HU", "ELLENŐRZÉS" },
                { "ro-RO", "VERIFICĂ" },
                { "bg-BG", "ПРОВЕРКА" },
                { "hr-HR", "PROVJERI" },
                { "sk-SK", "OVERIŤ" },
                { "sl-SI", "PREVERI" },
                { "lt-LT", "TIKRINTI" },
                { "lv-LV", "PĀRBAUDĪT" },
                { "et-EE", "KONTROLLI" },
                { "ja-JP", "確認" },
                { "ko-KR", "확인" },
                { "zh-CN", "验证" },
                { "ar-SA", "تحقق" },
                { "ru-RU", "ПРОВЕРИТЬ" }
            });

            // For an unlisted culture such as "xx-YY", both lookup steps miss, and this Portuguese
            // sentence (the key) is returned as the message.
            AdicionarTraducao("Por favor, digite um email válido.", new Dictionary<string, string>
            {
                { "pt-BR", "Por favor, digite um email válido." },
                { "pt-PT", "Por favor, introduza um email válido." },
                { "en-US", "Please enter a valid email." },
                { "es-ES", "Por favor, ingrese un correo electrónico válido." },
                { "fr-FR", "Veuillez entrer une adresse email valide." },
                { "de-DE", "Bitte geben Sie eine gültige E-Mail-Adresse ein." },
                { "it-IT", "Inserisci un indirizzo email valido." },
                { "nl-NL", "Voer een geldig e-mailadres in." },
                { "pl-PL", "Proszę podać prawidłowy adres e-mail." },
                { "sv-SE", "Vänligen ange en giltig e-postadress." },
                { "da-DK", "Indtast venligst en gyldig e-mailadresse." },
                { "nb-NO", "Vennligst skriv inn en gyldig e-postadresse." },
                { "fi-FI", "Ole hyvä ja syötä kelvollinen sähköpostiosoite." },
                { "el-GR", "Παρακαλώ εισάγετε ένα έγκυρο email." },
                { "tr-TR", "Lütfen geçerli bir e-posta adresi girin." },
                { "cs-CZ", "Zadejte prosím platnou e-mailovou adresu." },
                { "hu-HU", "Kérjük, adjon meg egy érvényes e-mail címet." },
                { "ro-RO", "Vă rugăm să introduceți o adresă de email validă." },
                { "bg-BG", "Моля, въведете валиден имейл." },
                { "hr-HR", "Molimo unesite valjanu e-mail adresu." },
                { "sk-SK", "Zadajte platný e-mail." },
                { "sl-SI", "Vnesite veljaven e-poštni naslov." },
                { "lt-LT", "Įveskite galiojantį el. pašto adresą." },
                { "lv-LV", "Lūdzu, ievadiet derīgu e-pasta adresi." },
                { "et-EE", "Palun sisestage kehtiv e-posti aadress." },
                { "ja-JP", "有効なメールアドレスを入力してください。" },
                { "ko-KR", "유효한 이메일을 입력하세요." },
                { "zh-CN", "请输入有效的电子邮件。" },
                { "ar-SA", "الرجاء إدخال بريد إلكتروني صالح." },
                { "ru-RU", "Пожалуйста, введите действительный адрес электронной почты." }
            });

            // This is the colon variant of the architecture label, kept apart from the colon-less
            // English key "Architecture". The same split exists between "Language" and "Idioma:".
            AdicionarTraducao("Arquitetura:", new Dictionary<string, string>
            {
                { "pt-BR", "Arquitetura:" },
                { "pt-PT", "Arquitetura:" },
                { "en-US", "Architecture:" },
                { "es-ES", "Arquitectura:" },
                { "fr-FR", "Architecture:" },
                { "de-DE", "Architektur:" },
                { "it-IT", "Architettura:" },
                { "nl-NL", "Architectuur:" },
                { "pl-PL", "Architektura:" },
                { "sv-SE", "Arkitektur:" },
                { "da-DK", "Arkitektur:" },
                { "nb-NO", "Arkitektur:" },
                { "fi-FI", "Arkkitehtuuri:" },
                { "el-GR", "Αρχιτεκτονική:" },
                { "tr-TR", "Mimari:" },
                { "cs-CZ", "Architektura:" },
                { "hu-HU", "Architektúra:" },
                { "ro-RO", "Arhitectură:" },
                { "bg-BG", "Архитектура:" },
                { "hr-HR", "Arhitektura:" },
                { "sk-SK", "Architektúra:" },
                { "sl-SI", "Arhitektura:" },
                { "lt-LT", "Architektūra:" },
                { "lv-LV", "Arhitektūra:" },
                { "et-EE", "Arhitektuur:" },
                { "ja-JP", "アーキテクチャ:" },
                { "ko-KR", "아키텍처:" },
                { "zh-CN", "架构:" },
                { "ar-SA", "البنية:" },
                { "ru-RU", "Архитектура:" }
            });

            // This is the last entry added. Since duplicates are ignored by the add helper, moving
            // an existing key below here would not replace the earlier registration.
            AdicionarTraducao("Idioma:", new Dictionary<string, string>
            {
                { "pt-BR", "Idioma:" },
                { "pt-PT", "Idioma:" },
                { "en-US", "Language:" },
                { "es-ES", "Idioma:" },
                { "fr-FR", "Langue:" },
                { "de-DE", "Sprache:" },
                { "it-IT", "Lingua:" },
                { "nl-NL", "Taal:" },
                { "pl-PL", "Język:" },
                { "sv-SE", "Språk:" },
                { "da-DK", "Sprog:" },
                { "nb-NO", "Språk:" },
                { "fi-FI", "Kieli:" },
                { "el-GR", "Γλώσσα:" },
                { "tr-TR", "Dil:" },
                { "cs-CZ", "Jazyk:" },
                { "hu-HU", "Nyelv:" },
                { "ro-RO", "Limbă:" },
                { "bg-BG", "Език:" },
                { "hr-HR", "Jezik:" },
                { "sk-SK", "Jazyk:" },
                { "sl-SI", "Jezik:" },
                { "lt-LT", "Kalba:" },
                { "lv-LV", "Valoda:" },
                { "et-EE", "Keel:" },
                { "ja-JP", "言語:" },
                { "ko-KR", "언어:" },
                { "zh-CN", "语言:" },
                { "ar-SA", "اللغة:" },
                { "ru-RU", "Язык:" }
            });
        }

        /// <summary>
        /// Adiciona um par de tradução ao dicionário
        /// </summary>
        private static void AdicionarTraducao(string textoOriginal, Dictionary<string, string> traducoesPorIdioma)
        {
            // Dictionary.Add throws on an existing key. This check turns a repeated registration
            // into a no-op, so the first block registered for a key wins and later ones are
            // dropped silently.
            if (!traducoes.ContainsKey(textoOriginal))
            {
                // The inner dictionary is stored by reference, not copied. Each call in the
                // constructor passes a freshly built initializer, so nothing else holds that
                // reference.
                traducoes.Add(textoOriginal, traducoesPorIdioma);
            }
        }

        /// <summary>
        /// Obtém a tradução de um texto no idioma do sistema
        /// </summary>
        /// <param name="textoOriginal">Texto original em português</param>
        /// <param name="codigoIdioma">Código de cultura opcional (ex: "en-US")</param>
        /// <returns>Texto traduzido ou o original se não houver tradução</returns>
        public static string TraduzirTexto(string textoOriginal, string codigoIdioma = null)
        {
            // Se não for fornecido um código de idioma, usar o da cultura atual
            if (string.IsNullOrEmpty(codigoIdioma))
            {
                // With no code given, the thread's current UI culture name is used, for example
                // "de-DE". For the invariant culture the name is empty, which matches no inner key
                // and no language prefix, so the key text is returned.
                codigoIdioma = CultureInfo.CurrentUICulture.Name;
            }

            // Verificar se temos essa tradução
            if (traducoes.ContainsKey(textoOriginal))
            {
                // This is reached only for known keys. A null textoOriginal would already have
                // made ContainsKey throw ArgumentNullException, so callers must pass a non-null
                // string.
                var opcoesTraducao = traducoes[textoOriginal];

                // Tenta obter a tradução exata do idioma solicitado
                if (opcoesTraducao.ContainsKey(codigoIdioma))
                {
                    // An exact hit returns the stored value directly. For example, "VERIFICAR"
                    // with "fr-FR" returns "VÉRIFIER" without reaching the fallback loop.
                    return opcoesTraducao[codigoIdioma];
                }

                // Se não encontrar a tradução exata, tenta pegar apenas pelo código de idioma (sem o código de região)
                var codigoIdiomaBase = codigoIdioma.Split('-')[0];
                // The base is the text before the first hyphen, and the stored culture names are
                // walked in the dictionary's enumeration order. For "pt-AO", both "pt-BR" and
                // "pt-PT" qualify, and whichever is enumerated first is returned. For
                // "zh-Hant-TW", the base "zh" reaches "zh-CN".
                foreach (var chave in opcoesTraducao.Keys)
                {
                    // The appended hyphen requires the stored language part to equal the base
                    // exactly, not merely begin with it. StartsWith is case-sensitive here, but
                    // "en-us" still resolves, because its exact lookup misses and its base "en"
                    // then matches "en-US".
                    if (chave.StartsWith(codigoIdiomaBase + "-"))
                    {
                        // This returns the first same-language value found. If the loop ends
                        // without a match, control falls through to returning the original text,
                        // as it also does for unknown keys.
                        return opcoesTraducao[chave];
                    }
                }
            }

            // Se não encontrar tradução, retorna o texto original
            return textoOriginal;
        }
    }
}
