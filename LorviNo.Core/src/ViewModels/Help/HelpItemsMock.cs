/*
 * Builds a hard-coded list of nine help question-and-answer entries, which HelpMenuViewModel uses
 * as its full help list. Ids run from 0 to 8 in order, every entry is rated Good, and
 * NumberOfGoodRates holds a fixed count for each entry. Each call creates a new list, so callers
 * may change their copy without affecting later calls.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Help;

namespace LorviNo.Core.ViewModels.Help
{
    /// <summary>
    /// Holds only a static factory and keeps no state.
    /// </summary>
    public class HelpItemsMock
    {
        /// <summary>
        /// Returns a fresh list on each call. HelpMenuViewModel copies it again into OriginalHelp,
        /// so the entries are not shared between screens through this list.
        /// </summary>
        public static IEnumerable<HelpItem> GetHelpItemsListMock()
        {
            return new List<HelpItem>
            {
				new HelpItem { Id = 0, HelpTitle = "Czy muszę mieć w swoim smartfonie wykupiony pakiet internetowy aby korzystać z aplikacji?",
					HelpBody = "Tak, dostęp do Internetu jest niezbędny abyś mógł zobaczyć listę zadań, zarezerwować zadanie oraz wysłać te już wykonane.",
					Rate = HelpRate.Good, NumberOfGoodRates = 386},
				new HelpItem { Id = 1, HelpTitle = "Jak wypłacę moje zarobione pieniądze z aplikacji?",
					HelpBody = "Ze swojego profilu w aplikacji możesz dokonać zlecenia przelewu na zdeklarowane wcześniej konto Paypal.",
					Rate = HelpRate.Good, NumberOfGoodRates = 187},
				new HelpItem { Id = 2, HelpTitle = "Jak długo trwa weryfikacja zadania?",
					HelpBody = "Weryfikacja zwykle trwa trwa ok 24 godzin. Przy niektórych zadaniach czas ten może wydłużyć się do kilku dni.",
					Rate = HelpRate.Good, NumberOfGoodRates = 271},
				new HelpItem { Id = 3, HelpTitle = "Czy robienie zdjęć w sklepach nie jest zabronione przez prawo?",
					HelpBody = "Nie, nie ma takiego przepisu w polskim prawie.",
					Rate = HelpRate.Good, NumberOfGoodRates = 426},
				new HelpItem { Id = 4, HelpTitle = "Ile mam czasu aby wykonać zadanie?",
					HelpBody = "Czas na wykonanie zadania od momentu kliknięcie przycisku \"Rozpocznij\"  wynosi zazwyczaj 2 godziny.",
					Rate = HelpRate.Good, NumberOfGoodRates = 198},
				new HelpItem { Id = 5, HelpTitle = "Czy jest możliwość rezerwacji zadań?",
					HelpBody = "Nie, zadanie będzie przypisane do ciebie dopiero w monecie kiedy je rozpoczniesz.",
					Rate = HelpRate.Good, NumberOfGoodRates = 324},
				new HelpItem { Id = 6, HelpTitle = "W jakiej odległości ode mnie będę widział zadania?",
					HelpBody = "Twój zasięg widoczności zadań jest uzależniony od rangi Agenta jaką obecnie posiadasz. Najmniejszy zasięg to 4km dookoła Ciebie.",
					Rate = HelpRate.Good, NumberOfGoodRates = 227},
				new HelpItem { Id = 7, HelpTitle = "Czy muszę mieć włączony GPS (lokalizację) w telefonie?",
					HelpBody = "Tak, abyś mógł zobaczyć zadania, musisz mieć włączoną lokalizację w telefonie.",
					Rate = HelpRate.Good, NumberOfGoodRates = 663},
				new HelpItem { Id = 8, HelpTitle = "Czy muszę być osobą pełnoletnią aby korzystać z LorviNo?",
					HelpBody = "Tak, Agentem mogą być tylko osoby pełnoletnie.",
					Rate = HelpRate.Good, NumberOfGoodRates = 196}
			};
        }
    }
}
