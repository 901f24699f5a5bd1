/*
 * Shows the privacy and permissions notice that comes before the location step, in Polish and in
 * English, with each language in two HTML layouts. It keeps the user from moving on until they
 * accept. ReadAndAccepted is a bindable flag whose setter raises a change notification.
 * NextCommand does nothing until that flag is true, then opens
 * CoronaBeforeLocationPermissionsViewModel with the string parameter "backClose". Each of the four
 * text properties returns a fixed string, and no code in this class chooses among them.
 */
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// The string type argument matches the string parameter that NavigateTo calls pass when they
    /// open this kind of screen; nothing in this class reads the received value.
    /// </summary>
    public class CoronaBeforeAllPermissionsViewModel : BaseApplicationMvxViewModel<string>
    {
        /// <summary>
        /// Backing field for ReadAndAccepted. It starts false, so NextCommand does nothing until
        /// the view sets the property.
        /// </summary>
        private bool _readAndAccepted;

        /// <summary>
        /// Polish notice. Each section heading is wrapped in a div and followed by a br, and an
        /// empty nbsp div separates the permissions, data scope and rights sections. The notice
        /// ends with two links: one to the complaint authority contact page and one to the full
        /// privacy policy.
        /// </summary>
        public string TextPL =>
            "<div><strong><h5>Aplikacja wymaga dostępu do usług:</h5></strong></div><br/>" +
            "<div>&middot; <strong>Internet&nbsp;</strong> (cel: komunikacja z systemem aplikacji)</div>\r\n" +
            "<div>&middot; <strong>aparat&nbsp;</strong> (wykonywanie zdjęć)</div>\r\n" +
            "<div>&middot; <strong>lokalizacja&nbsp;</strong> (potwierdzanie lokalizacji odbywanej kwarantanny)</div>\r\n" +
            "<div>&middot; <strong>pliki multimedialne &ndash; zdjęcia</strong> (zapis zdjęcia, a następnie przesłanie do systemu aplikacji).</div>\r\n" +
            "<div><strong>Zdjęcia są usuwane z systemu w momencie dezaktywacji konta.</strong></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><strong><h5>Zakres przetwarzanych danych:</h5></strong></div><br/>" +
            "<div>&middot; <strong>ID Obywatela</strong> (cel: identyfikacja)</</div>\r\n" +
            "<div>&middot; <strong>imię i nazwisko</strong> (identyfikacja), <strong>numer telefonu</strong> (identyfikacja, aktywacja aplikacji, przekazanie niezbędnych informacji)</div>\r\n" +
            "<div>&middot; <strong>adres pobytu</strong>, <strong>lokalizacja</strong> oraz <strong>zdjęcie</strong> (potwierdzenie odbywania kwarantanny)</div>\r\n" +
            "<div>&middot; <strong>data końca kwarantanny</strong> (potwierdzenie ukończenia kwarantanny).</div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><strong><h5>Masz prawo do:</h5></strong></div><br/>" +
            "<div>&middot; dostępu do treści danych</div>\r\n" +
            "<div>&middot; poprawiania i sprostowania danych</div>\r\n" +
            "<div>&middot; sprzeciwu do przetwarzania danych</div>\r\n" +
            "<div>&middot; ograniczenia przetwarzania danych</div>\r\n" +
            "<div>&middot; <a href=\"https://uodo.gov.pl/pl/p/kontakt\">wniesienia skargi do organu nadzorczego</a><span data-void-detect=\"true\"></span></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><a href=\"https://www.gov.pl/web/koronawirus/polityka-prywatnosci-aplikacji-kwarantanna-domowa\">Pełna treść Polityki Prywatności</a><span data-void-detect=\"true\"></span></div>";

        /// <summary>
        /// Same Polish content as TextPL, laid out without the div wrapper and br around headings
        /// and without the spacer divs between sections. The sections run directly into each other,
        /// and only the spacer before the closing privacy policy link remains.
        /// </summary>
        public string TextPLiOs =>
            "<strong><h5>Aplikacja wymaga dostępu do usług:</h5></strong>" +
            "<div>&middot; <strong>Internet&nbsp;</strong> (cel: komunikacja z systemem aplikacji)</div>\r\n" +
            "<div>&middot; <strong>aparat&nbsp;</strong> (wykonywanie zdjęć)</div>\r\n" +
            "<div>&middot; <strong>lokalizacja&nbsp;</strong> (potwierdzanie lokalizacji odbywanej kwarantanny)</div>\r\n" +
            "<div>&middot; <strong>pliki multimedialne &ndash; zdjęcia</strong> (zapis zdjęcia, a następnie przesłanie do systemu aplikacji).</div>\r\n" +
            "<div><strong>Zdjęcia są usuwane z systemu w momencie dezaktywacji konta.</strong></div>\r\n" +
            "<strong><h5>Zakres przetwarzanych danych:</h5></strong>" +
            "<div>&middot; <strong>ID Obywatela</strong> (cel: identyfikacja)\r\n" +
            "<div>&middot; <strong>imię i nazwisko</strong> (identyfikacja), <strong>numer telefonu</strong> (identyfikacja, aktywacja aplikacji, przekazanie niezbędnych informacji)</div>\r\n" +
            "<div>&middot; <strong>adres pobytu</strong>, <strong>lokalizacja</strong> oraz <strong>zdjęcie</strong> (potwierdzenie odbywania kwarantanny)</div>\r\n" +
            "<div>&middot; <strong>data końca kwarantanny</strong> (potwierdzenie ukończenia kwarantanny).</div>\r\n" +
            "<strong><h5>Masz prawo do:</h5></strong>" +
            "<div>&middot; dostępu do treści danych</div>\r\n" +
            "<div>&middot; poprawiania i sprostowania danych</div>\r\n" +
            "<div>&middot; sprzeciwu do przetwarzania danych</div>\r\n" +
            "<div>&middot; ograniczenia przetwarzania danych</div>\r\n" +
            "<div>&middot; <a href=\"https://uodo.gov.pl/pl/p/kontakt\">wniesienia skargi do organu nadzorczego</a><span data-void-detect=\"true\"></span></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><a href=\"https://www.gov.pl/web/koronawirus/polityka-prywatnosci-aplikacji-kwarantanna-domowa\">Pełna treść Polityki Prywatności</a><span data-void-detect=\"true\"></span></div>";

        /// <summary>
        /// English counterpart of the Polish notice. Its headings are bare strong/h5 elements with
        /// no div or br, but the empty spacer divs between sections are kept, so it matches neither
        /// Polish layout exactly.
        /// </summary>
        public string TextEN =>
            "<strong><h5>This application requires access to the following:</h5></strong>" +
            "<div>&middot;  <strong>Internet&nbsp;</strong> (purpose: communication with the application system)</div>\r\n" +
            "<div>&middot;  <strong>camera&nbsp;</strong> (taking pictures)</div>\r\n" +
            "<div>&middot;  <strong>location&nbsp;</strong> (confirmation of the quarantine location)</div>\r\n" +
            "<div>&middot;  <strong>media files &ndash; photos</strong> (saving the picture and then transferring it to the application system)</div>\r\n" +
            "<div><strong>Photos are removed from the system upon account deactivation.</strong></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<strong><h5>Scope of processed data:</h5></strong>" +
            "<div>&middot;  <strong>User ID</strong> (purpose: identification)</div>\r\n" +
            "<div>&middot;  <strong>name</strong> (identification), <strong>telephone number</strong> (identification, activation of the application, communication of necessary information)\r\n" +
            "<div>&middot;  <strong>address of the stay, location</strong> and <strong>photo</strong> (confirmation of observing quarantine)</div>\r\n" +
            "<div>&middot;  <strong>date of end of quarantine</strong> (confirmation of completion of quarantine)</div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<strong><h5>You are entitled to:</h5></strong>" +
            "<div>&middot;  access to your data</div>\r\n" +
            "<div>&middot;  edit or rectify your data</div>\r\n" +
            "<div>&middot;  object to the processing of data</div>\r\n" +
            "<div>&middot;  restrict the processing of data</div>\r\n" +
            "<div>&middot;  <a href=\"https://uodo.gov.pl/pl/p/kontakt\">lodge a complaint with a supervisory authority</a><span data-void-detect=\"true\"></span></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><a href=\"https://www.gov.pl/web/koronawirus/polityka-prywatnosci-aplikacji-kwarantanna-domowa\">Full content of the Privacy Policy.</a><span data-void-detect=\"true\"></span></div>";

        /// <summary>
        /// English text in the compact layout. Headings are wrapped in a div without a following
        /// br, and there are no spacers between sections except the one before the final privacy
        /// policy link.
        /// </summary>
        public string TextENiOS =>
            "<div><strong><h5>This application requires access to the following:</h5></strong></div>" +
            "<div>&middot;  <strong>Internet&nbsp;</strong> (purpose: communication with the application system)</div>\r\n" +
            "<div>&middot;  <strong>camera&nbsp;</strong> (taking pictures)</div>\r\n" +
            "<div>&middot;  <strong>location&nbsp;</strong> (confirmation of the quarantine location)</div>\r\n" +
            "<div>&middot;  <strong>media files &ndash; photos</strong> (saving the picture and then transferring it to the application system)</div>\r\n" +
            "<div><strong>Photos are removed from the system upon account deactivation.</strong></div>\r\n" +
            "<div><strong><h5>Scope of processed data:</h5></strong></div>" +
            "<div>&middot;  <strong>User ID</strong> (purpose: identification)</div>\r\n" +
            "<div>&middot;  <strong>name</strong> (identification), <strong>telephone number</strong> (identification, activation of the application, communication of necessary information)\r\n" +
            "<div>&middot;  <strong>address of the stay, location</strong> and <strong>photo</strong> (confirmation of observing quarantine)</div>\r\n" +
            "<div>&middot;  <strong>date of end of quarantine</strong> (confirmation of completion of quarantine)</div>\r\n" +
            "<div><strong><h5>You are entitled to:</h5></strong></div>" +
            "<div>&middot;  access to your data</div>\r\n" +
            "<div>&middot;  edit or rectify your data</div>\r\n" +
            "<div>&middot;  object to the processing of data</div>\r\n" +
            "<div>&middot;  restrict the processing of data</div>\r\n" +
            "<div>&middot;  <a href=\"https://uodo.gov.pl/pl/p/kontakt\">lodge a complaint with a supervisory authority</a><span data-void-detect=\"true\"></span></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><a href=\"https://www.gov.pl/web/koronawirus/polityka-prywatnosci-aplikacji-kwarantanna-domowa\">Full content of the Privacy Policy.</a><span data-void-detect=\"true\"></span></div>";


        /// <summary>
        /// The property is expression-bodied, so every read creates a new
        /// MvxExceptionGuardedCommand. The command holds no state and reads ReadAndAccepted only
        /// when it runs.
        /// </summary>
        public ICommand NextCommand =>
            new MvxExceptionGuardedCommand(async () =>
            {
                // Silent gate: tapping Next before accepting returns with no message and no
                // navigation.
                if (!ReadAndAccepted)
                {
                    return;
                }

                // "backClose" becomes the string parameter of the location permission screen,
                // which has the same string-typed base.
                await NavigateTo<CoronaBeforeLocationPermissionsViewModel, string>("backClose");
            });

        /// <summary>
        /// The setter stores the value and notifies unconditionally, so assigning the same value
        /// again still raises PropertyChanged.
        /// </summary>
        public bool ReadAndAccepted
        {
            get => _readAndAccepted;
            set
            {
                _readAndAccepted = value;
                RaisePropertyChanged(nameof(ReadAndAccepted));
            }
        }
    }
}
