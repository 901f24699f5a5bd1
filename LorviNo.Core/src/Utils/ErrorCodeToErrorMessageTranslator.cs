/*
 * Translates a numeric error code into a localized message from the UserInterface resources and
 * reports whether the code is known. The message is set to an empty string first, so an unknown
 * code gives false with an empty message rather than null. Only 404 depends on isCommand, which
 * picks a command-specific text over the task text.
 */
using LorviNo.Core.Resources;

namespace LorviNo.Core.Utils
{
	public static class ErrorCodeToErrorMessageTranslator
    {
        /// <summary>
        /// Example: TryGet(404, out m, true) returns true with Command_ErrorCode_404. TryGet(464,
        /// out m) hits the default branch, returns false and leaves m empty; every code not listed,
        /// such as 403, 474 or 476, is treated the same way.
        /// </summary>
        public static bool TryGet(int code, out string message, bool isCommand = false)
        {
            message = string.Empty;
            switch (code)
            {
                case 400:
                    message = UserInterface.Task_ErrorCode_400;
                    break;
                case 401:
                    message = UserInterface.Task_ErrorCode_401;
                    break;
                case 404:
                    message = isCommand ? UserInterface.Command_ErrorCode_404 : UserInterface.Task_ErrorCode_404;
                    break;
                case 460:
                    message = UserInterface.Task_ErrorCode_460;
                    break;
                case 461:
                    message = UserInterface.Task_ErrorCode_461;
                    break;
                case 462:
                    message = UserInterface.Task_ErrorCode_462;
                    break;
                case 463:
                    message = UserInterface.Task_ErrorCode_463;
                    break;
                case 465:
                    message = UserInterface.Task_ErrorCode_465;
                    break;
                case 466:
                    message = UserInterface.Task_ErrorCode_466;
                    break;
                case 467:
                    message = UserInterface.Task_ErrorCode_467;
                    break;
                case 468:
                    message = UserInterface.Task_ErrorCode_468;
                    break;
                case 469:
                    message = UserInterface.Task_ErrorCode_469;
                    break;
                case 470:
                    message = UserInterface.Task_ErrorCode_470;
                    break;
                case 471:
                    message = UserInterface.Task_ErrorCode_471;
                    break;
                case 472:
                    message = UserInterface.Task_ErrorCode_472;
                    break;
                case 473:
                    message = UserInterface.Task_ErrorCode_473;
                    break;
                case 475:
                    message = UserInterface.Task_ErrorCode_475;
                    break;
                case 477:
                    message = UserInterface.Task_ErrorCode_477;
                    break;
                case 480:
                    message = UserInterface.Task_ErrorCode_480;
                    break;
                case 487:
                    message = UserInterface.Task_ErrorCode_487;
                    break;
                case 489:
                    message = UserInterface.Task_ErrorCode_489;
                    break;
                case 500:
                    message = UserInterface.Task_ErrorCode_500;
                    break;
                // Returning here skips the final return true, so only listed codes report success.
                default:
                    return false;
            }

            return true;
        }
    }
}
