namespace LorviNo.Core.Resources {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого инструмента, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UserInterface_vi {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UserInterface_vi() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorviNo.Core.Resources.UserInterface.vi", typeof(UserInterface_vi).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ApplicationTitle {
            get {
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        
        internal static string TT_CultureName {
            get {
                return ResourceManager.GetString("TT_CultureName", resourceCulture);
            }
        }
        
        internal static string Response_FailedMessage {
            get {
                return ResourceManager.GetString("Response_FailedMessage", resourceCulture);
            }
        }
        
        internal static string Response_FailedUploadingMedia {
            get {
                return ResourceManager.GetString("Response_FailedUploadingMedia", resourceCulture);
            }
        }
        
        internal static string Toast_Timeout {
            get {
                return ResourceManager.GetString("Toast_Timeout", resourceCulture);
            }
        }
        
        internal static string Popup_FunctionUnavailable_Text {
            get {
                return ResourceManager.GetString("Popup_FunctionUnavailable_Text", resourceCulture);
            }
        }
        
        internal static string Popup_Ok_Text {
            get {
                return ResourceManager.GetString("Popup_Ok_Text", resourceCulture);
            }
        }
        
        internal static string Error_Title_Text {
            get {
                return ResourceManager.GetString("Error_Title_Text", resourceCulture);
            }
        }
        
        internal static string Toast_InvalidRequest {
            get {
                return ResourceManager.GetString("Toast_InvalidRequest", resourceCulture);
            }
        }
        
        internal static string Toast_InternalServerError {
            get {
                return ResourceManager.GetString("Toast_InternalServerError", resourceCulture);
            }
        }
        
        internal static string Toast_ConnectionLost {
            get {
                return ResourceManager.GetString("Toast_ConnectionLost", resourceCulture);
            }
        }
        
        internal static string Toast_MustHavePriviligies {
            get {
                return ResourceManager.GetString("Toast_MustHavePriviligies", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string Response_TokenInvalid {
            get {
                return ResourceManager.GetString("Response_TokenInvalid", resourceCulture);
            }
        }
        
        internal static string Response_ServerNotResponding {
            get {
                return ResourceManager.GetString("Response_ServerNotResponding", resourceCulture);
            }
        }
        
        internal static string Response_TaskNotFound {
            get {
                return ResourceManager.GetString("Response_TaskNotFound", resourceCulture);
            }
        }
        
        internal static string Response_BadLoginData {
            get {
                return ResourceManager.GetString("Response_BadLoginData", resourceCulture);
            }
        }
        
        internal static string Progress_UploadingData {
            get {
                return ResourceManager.GetString("Progress_UploadingData", resourceCulture);
            }
        }
        
        internal static string Texts_Login_Password {
            get {
                return ResourceManager.GetString("Texts_Login_Password", resourceCulture);
            }
        }
        
        internal static string Texts_Login_Button {
            get {
                return ResourceManager.GetString("Texts_Login_Button", resourceCulture);
            }
        }
        
        internal static string Texts_Database_Button {
            get {
                return ResourceManager.GetString("Texts_Database_Button", resourceCulture);
            }
        }
        
        internal static string Texts_ToDoList_ScanProduct {
            get {
                return ResourceManager.GetString("Texts_ToDoList_ScanProduct", resourceCulture);
            }
        }
        
        internal static string DialogInformation_PrivacyPolicyDialog {
            get {
                return ResourceManager.GetString("DialogInformation_PrivacyPolicyDialog", resourceCulture);
            }
        }
        
        internal static string DialogInformation_AgreementForRules {
            get {
                return ResourceManager.GetString("DialogInformation_AgreementForRules", resourceCulture);
            }
        }
        
        internal static string Command_PromoCode {
            get {
                return ResourceManager.GetString("Command_PromoCode", resourceCulture);
            }
        }
        
        internal static string Command_AdditionalComment {
            get {
                return ResourceManager.GetString("Command_AdditionalComment", resourceCulture);
            }
        }
        
        internal static string TaskInfoTitle_congratulations {
            get {
                return ResourceManager.GetString("TaskInfoTitle_congratulations", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_abandon {
            get {
                return ResourceManager.GetString("TaskInfoButton_abandon", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_abandon2 {
            get {
                return ResourceManager.GetString("TaskInfoButton_abandon2", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_train {
            get {
                return ResourceManager.GetString("TaskInfoButton_train", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_start {
            get {
                return ResourceManager.GetString("TaskInfoButton_start", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_start_detal {
            get {
                return ResourceManager.GetString("TaskInfoButton_start_detal", resourceCulture);
            }
        }
        
        internal static string Password_NotMatch {
            get {
                return ResourceManager.GetString("Password_NotMatch", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_DownloadDatabase {
            get {
                return ResourceManager.GetString("TaskInfoButton_DownloadDatabase", resourceCulture);
            }
        }
        
        internal static string EanAdditionalData_EnterProductName {
            get {
                return ResourceManager.GetString("EanAdditionalData_EnterProductName", resourceCulture);
            }
        }
        
        internal static string Avatar_LastPhoto {
            get {
                return ResourceManager.GetString("Avatar_LastPhoto", resourceCulture);
            }
        }
        
        internal static string Avatar_PickFromFile {
            get {
                return ResourceManager.GetString("Avatar_PickFromFile", resourceCulture);
            }
        }
        
        internal static string Avatar_TakePhoto {
            get {
                return ResourceManager.GetString("Avatar_TakePhoto", resourceCulture);
            }
        }
        
        internal static string CommandCenterTask_Active {
            get {
                return ResourceManager.GetString("CommandCenterTask_Active", resourceCulture);
            }
        }
        
        internal static string CommandCenterTask_Finished {
            get {
                return ResourceManager.GetString("CommandCenterTask_Finished", resourceCulture);
            }
        }
        
        internal static string TapOnceMoreToExit {
            get {
                return ResourceManager.GetString("TapOnceMoreToExit", resourceCulture);
            }
        }
        
        internal static string AudioButton_RecStart {
            get {
                return ResourceManager.GetString("AudioButton_RecStart", resourceCulture);
            }
        }
        
        internal static string AudioButton_RecStop {
            get {
                return ResourceManager.GetString("AudioButton_RecStop", resourceCulture);
            }
        }
        
        internal static string AudioButton_PlayRecording {
            get {
                return ResourceManager.GetString("AudioButton_PlayRecording", resourceCulture);
            }
        }
        
        internal static string AudioButton_Recording {
            get {
                return ResourceManager.GetString("AudioButton_Recording", resourceCulture);
            }
        }
        
        internal static string Dialog_Cancel {
            get {
                return ResourceManager.GetString("Dialog_Cancel", resourceCulture);
            }
        }
        
        internal static string Dialog_Ok {
            get {
                return ResourceManager.GetString("Dialog_Ok", resourceCulture);
            }
        }
        
        internal static string Dialog_Upload_Cancel {
            get {
                return ResourceManager.GetString("Dialog_Upload_Cancel", resourceCulture);
            }
        }
        
        internal static string Dialog_Upload_Start {
            get {
                return ResourceManager.GetString("Dialog_Upload_Start", resourceCulture);
            }
        }
        
        internal static string Dialog_Audio_StopRec1 {
            get {
                return ResourceManager.GetString("Dialog_Audio_StopRec1", resourceCulture);
            }
        }
        
        internal static string Dialog_Audio_StopRec2 {
            get {
                return ResourceManager.GetString("Dialog_Audio_StopRec2", resourceCulture);
            }
        }
        
        internal static string TaskModelLight_buttonActive {
            get {
                return ResourceManager.GetString("TaskModelLight_buttonActive", resourceCulture);
            }
        }
        
        internal static string TaskModelLight_buttonTaken {
            get {
                return ResourceManager.GetString("TaskModelLight_buttonTaken", resourceCulture);
            }
        }
        
        internal static string TaskModelLight_buttonAvailable {
            get {
                return ResourceManager.GetString("TaskModelLight_buttonAvailable", resourceCulture);
            }
        }
        
        internal static string TaskModelLight_buttonUnavailable {
            get {
                return ResourceManager.GetString("TaskModelLight_buttonUnavailable", resourceCulture);
            }
        }
        
        internal static string TaskModelLight_buttonTraining {
            get {
                return ResourceManager.GetString("TaskModelLight_buttonTraining", resourceCulture);
            }
        }
        
        internal static string Command_NotSupported {
            get {
                return ResourceManager.GetString("Command_NotSupported", resourceCulture);
            }
        }
        
        internal static string CommandPhoto_TakenPhotos {
            get {
                return ResourceManager.GetString("CommandPhoto_TakenPhotos", resourceCulture);
            }
        }
        
        internal static string CommandPhoto_ExamplePhotos {
            get {
                return ResourceManager.GetString("CommandPhoto_ExamplePhotos", resourceCulture);
            }
        }
        
        internal static string CommandVideo_RecordedVideo {
            get {
                return ResourceManager.GetString("CommandVideo_RecordedVideo", resourceCulture);
            }
        }
        
        internal static string TaskInfo_NotUploaded_Title {
            get {
                return ResourceManager.GetString("TaskInfo_NotUploaded_Title", resourceCulture);
            }
        }
        
        internal static string TaskInfo_NotUploaded_Message {
            get {
                return ResourceManager.GetString("TaskInfo_NotUploaded_Message", resourceCulture);
            }
        }
        
        internal static string StartScreen_Guide_Title_1 {
            get {
                return ResourceManager.GetString("StartScreen_Guide_Title_1", resourceCulture);
            }
        }
        
        internal static string StartScreen_Guide_Title_2 {
            get {
                return ResourceManager.GetString("StartScreen_Guide_Title_2", resourceCulture);
            }
        }
        
        internal static string StartScreen_Guide_Subtitle_2 {
            get {
                return ResourceManager.GetString("StartScreen_Guide_Subtitle_2", resourceCulture);
            }
        }
        
        internal static string StartScreen_Guide_Title_3 {
            get {
                return ResourceManager.GetString("StartScreen_Guide_Title_3", resourceCulture);
            }
        }
        
        internal static string StartScreen_Guide_Subtitle_3 {
            get {
                return ResourceManager.GetString("StartScreen_Guide_Subtitle_3", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string Loging {
            get {
                return ResourceManager.GetString("Loging", resourceCulture);
            }
        }
        
        internal static string Registration {
            get {
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        internal static string LocationPermissionTitle {
            get {
                return ResourceManager.GetString("LocationPermissionTitle", resourceCulture);
            }
        }
        
        internal static string LocationPermissionRequest {
            get {
                return ResourceManager.GetString("LocationPermissionRequest", resourceCulture);
            }
        }
        
        internal static string Allow {
            get {
                return ResourceManager.GetString("Allow", resourceCulture);
            }
        }
        
        internal static string DoNotAllow {
            get {
                return ResourceManager.GetString("DoNotAllow", resourceCulture);
            }
        }
        
        internal static string LoginUsingKD {
            get {
                return ResourceManager.GetString("LoginUsingKD", resourceCulture);
            }
        }
        
        internal static string LoginUsingGoogle {
            get {
                return ResourceManager.GetString("LoginUsingGoogle", resourceCulture);
            }
        }
        
        internal static string LoginUsingSms {
            get {
                return ResourceManager.GetString("LoginUsingSms", resourceCulture);
            }
        }
        
        internal static string LoginUsingEmail {
            get {
                return ResourceManager.GetString("LoginUsingEmail", resourceCulture);
            }
        }
        
        internal static string LoginFooterTitle {
            get {
                return ResourceManager.GetString("LoginFooterTitle", resourceCulture);
            }
        }
        
        internal static string LoginFooterTermsOfService {
            get {
                return ResourceManager.GetString("LoginFooterTermsOfService", resourceCulture);
            }
        }
        
        internal static string And {
            get {
                return ResourceManager.GetString("And", resourceCulture);
            }
        }
        
        internal static string LoginPhone_Subtitle {
            get {
                return ResourceManager.GetString("LoginPhone_Subtitle", resourceCulture);
            }
        }
        
        internal static string LoginPhone_PhoneNumber {
            get {
                return ResourceManager.GetString("LoginPhone_PhoneNumber", resourceCulture);
            }
        }
        
        internal static string LoginPhone_Title {
            get {
                return ResourceManager.GetString("LoginPhone_Title", resourceCulture);
            }
        }
        
        internal static string Login_Footer_DontRememberPassword {
            get {
                return ResourceManager.GetString("Login_Footer_DontRememberPassword", resourceCulture);
            }
        }
        
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        internal static string Passcode_Title {
            get {
                return ResourceManager.GetString("Passcode_Title", resourceCulture);
            }
        }
        
        internal static string Passcode_Subtitle {
            get {
                return ResourceManager.GetString("Passcode_Subtitle", resourceCulture);
            }
        }
        
        internal static string Passcode_Hint {
            get {
                return ResourceManager.GetString("Passcode_Hint", resourceCulture);
            }
        }
        
        internal static string Passcode_Footer_CodeDidNotArrive {
            get {
                return ResourceManager.GetString("Passcode_Footer_CodeDidNotArrive", resourceCulture);
            }
        }
        
        internal static string Passcode_Footer_SendAgain {
            get {
                return ResourceManager.GetString("Passcode_Footer_SendAgain", resourceCulture);
            }
        }
        
        internal static string LoginEmail_Subtitle {
            get {
                return ResourceManager.GetString("LoginEmail_Subtitle", resourceCulture);
            }
        }
        
        internal static string LoginEmail_Hint {
            get {
                return ResourceManager.GetString("LoginEmail_Hint", resourceCulture);
            }
        }
        
        internal static string LoginEmail_Title {
            get {
                return ResourceManager.GetString("LoginEmail_Title", resourceCulture);
            }
        }
        
        internal static string RegisterEmail_Title {
            get {
                return ResourceManager.GetString("RegisterEmail_Title", resourceCulture);
            }
        }
        
        internal static string RegisterEmail_SetPasswordText {
            get {
                return ResourceManager.GetString("RegisterEmail_SetPasswordText", resourceCulture);
            }
        }
        
        internal static string RegisterEmail_PasswordHint {
            get {
                return ResourceManager.GetString("RegisterEmail_PasswordHint", resourceCulture);
            }
        }
        
        internal static string RegisterPhone_Title {
            get {
                return ResourceManager.GetString("RegisterPhone_Title", resourceCulture);
            }
        }
        
        internal static string Password_TypePassword {
            get {
                return ResourceManager.GetString("Password_TypePassword", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string RegisterUsingKD {
            get {
                return ResourceManager.GetString("RegisterUsingKD", resourceCulture);
            }
        }
        
        internal static string RegisterUsingGoogle {
            get {
                return ResourceManager.GetString("RegisterUsingGoogle", resourceCulture);
            }
        }
        
        internal static string RegisterUsingSms {
            get {
                return ResourceManager.GetString("RegisterUsingSms", resourceCulture);
            }
        }
        
        internal static string RegisterUsingEmail {
            get {
                return ResourceManager.GetString("RegisterUsingEmail", resourceCulture);
            }
        }
        
        internal static string RemindPassword_Title {
            get {
                return ResourceManager.GetString("RemindPassword_Title", resourceCulture);
            }
        }
        
        internal static string RemindPassword_EnterEmailAgain {
            get {
                return ResourceManager.GetString("RemindPassword_EnterEmailAgain", resourceCulture);
            }
        }
        
        internal static string Password_Hint {
            get {
                return ResourceManager.GetString("Password_Hint", resourceCulture);
            }
        }
        
        internal static string Loading_Screen_Text {
            get {
                return ResourceManager.GetString("Loading_Screen_Text", resourceCulture);
            }
        }
        
        internal static string Loading_Screen_Failed {
            get {
                return ResourceManager.GetString("Loading_Screen_Failed", resourceCulture);
            }
        }
        
        internal static string Reminder_ChangePassword {
            get {
                return ResourceManager.GetString("Reminder_ChangePassword", resourceCulture);
            }
        }
        
        internal static string Menu_MyAchievements {
            get {
                return ResourceManager.GetString("Menu_MyAchievements", resourceCulture);
            }
        }
        
        internal static string Menu_Wallet {
            get {
                return ResourceManager.GetString("Menu_Wallet", resourceCulture);
            }
        }
        
        internal static string Menu_Trainings {
            get {
                return ResourceManager.GetString("Menu_Trainings", resourceCulture);
            }
        }
        
        internal static string Menu_GetHelp {
            get {
                return ResourceManager.GetString("Menu_GetHelp", resourceCulture);
            }
        }
        
        internal static string Menu_Settings {
            get {
                return ResourceManager.GetString("Menu_Settings", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Title {
            get {
                return ResourceManager.GetString("CommandCenter_Title", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Subtitle {
            get {
                return ResourceManager.GetString("CommandCenter_Subtitle", resourceCulture);
            }
        }
        
        internal static string CommandCenter_TaskFilters {
            get {
                return ResourceManager.GetString("CommandCenter_TaskFilters", resourceCulture);
            }
        }
        
        internal static string CommandCenter_MyTasks {
            get {
                return ResourceManager.GetString("CommandCenter_MyTasks", resourceCulture);
            }
        }
        
        internal static string CommandCenter_NoTasksStarted {
            get {
                return ResourceManager.GetString("CommandCenter_NoTasksStarted", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Filter_Cash {
            get {
                return ResourceManager.GetString("CommandCenter_Filter_Cash", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Filter_Bonus {
            get {
                return ResourceManager.GetString("CommandCenter_Filter_Bonus", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Filter_Training {
            get {
                return ResourceManager.GetString("CommandCenter_Filter_Training", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Filter_Area {
            get {
                return ResourceManager.GetString("CommandCenter_Filter_Area", resourceCulture);
            }
        }
        
        internal static string TaskInfo_YourReward {
            get {
                return ResourceManager.GetString("TaskInfo_YourReward", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Next {
            get {
                return ResourceManager.GetString("TaskInfoButton_Next", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Finish {
            get {
                return ResourceManager.GetString("TaskInfoButton_Finish", resourceCulture);
            }
        }
        
        internal static string TaskInfo_IsTaskFinished {
            get {
                return ResourceManager.GetString("TaskInfo_IsTaskFinished", resourceCulture);
            }
        }
        
        internal static string TaskInfo_AbandonPopupTitle {
            get {
                return ResourceManager.GetString("TaskInfo_AbandonPopupTitle", resourceCulture);
            }
        }
        
        internal static string TaskInfo_AbandonPopupMessage {
            get {
                return ResourceManager.GetString("TaskInfo_AbandonPopupMessage", resourceCulture);
            }
        }
        
        internal static string TaskTaskSidebar_TaskCanceled {
            get {
                return ResourceManager.GetString("TaskTaskSidebar_TaskCanceled", resourceCulture);
            }
        }
        
        internal static string TaskTaskSidebar_PointsLost_single {
            get {
                return ResourceManager.GetString("TaskTaskSidebar_PointsLost_single", resourceCulture);
            }
        }
        
        internal static string TaskTaskSidebar_PointsLost_234_endings {
            get {
                return ResourceManager.GetString("TaskTaskSidebar_PointsLost_234_endings", resourceCulture);
            }
        }
        
        internal static string TaskTaskSidebar_PointsLost_all_endings {
            get {
                return ResourceManager.GetString("TaskTaskSidebar_PointsLost_all_endings", resourceCulture);
            }
        }
        
        internal static string Chat_SystemMessage {
            get {
                return ResourceManager.GetString("Chat_SystemMessage", resourceCulture);
            }
        }
        
        internal static string Chat_SupportText {
            get {
                return ResourceManager.GetString("Chat_SupportText", resourceCulture);
            }
        }
        
        internal static string Chat_StartChat {
            get {
                return ResourceManager.GetString("Chat_StartChat", resourceCulture);
            }
        }
        
        internal static string Chat_Hint_EditText {
            get {
                return ResourceManager.GetString("Chat_Hint_EditText", resourceCulture);
            }
        }
        
        internal static string Chat_OperatorName {
            get {
                return ResourceManager.GetString("Chat_OperatorName", resourceCulture);
            }
        }
        
        internal static string Chat_Message_At {
            get {
                return ResourceManager.GetString("Chat_Message_At", resourceCulture);
            }
        }
        
        internal static string GuideView_SystemMessages_Title {
            get {
                return ResourceManager.GetString("GuideView_SystemMessages_Title", resourceCulture);
            }
        }
        
        internal static string GuideView_SystemMessages_Description_1 {
            get {
                return ResourceManager.GetString("GuideView_SystemMessages_Description_1", resourceCulture);
            }
        }
        
        internal static string GuideView_SystemMessages_Description_2 {
            get {
                return ResourceManager.GetString("GuideView_SystemMessages_Description_2", resourceCulture);
            }
        }
        
        internal static string GuideView_RewardCollection_Title {
            get {
                return ResourceManager.GetString("GuideView_RewardCollection_Title", resourceCulture);
            }
        }
        
        internal static string GuideView_RewardCollection_Description_2 {
            get {
                return ResourceManager.GetString("GuideView_RewardCollection_Description_2", resourceCulture);
            }
        }
        
        internal static string GuideView_CurrencyChange_Title {
            get {
                return ResourceManager.GetString("GuideView_CurrencyChange_Title", resourceCulture);
            }
        }
        
        internal static string GuideView_CurrencyChange_Description_1 {
            get {
                return ResourceManager.GetString("GuideView_CurrencyChange_Description_1", resourceCulture);
            }
        }
        
        internal static string GuideView_CurrencyChange_Description_2 {
            get {
                return ResourceManager.GetString("GuideView_CurrencyChange_Description_2", resourceCulture);
            }
        }
        
        internal static string Withdraw_Title {
            get {
                return ResourceManager.GetString("Withdraw_Title", resourceCulture);
            }
        }
        
        internal static string Withdraw_Subtitle {
            get {
                return ResourceManager.GetString("Withdraw_Subtitle", resourceCulture);
            }
        }
        
        internal static string Withdraw_Method_1 {
            get {
                return ResourceManager.GetString("Withdraw_Method_1", resourceCulture);
            }
        }
        
        internal static string Withdraw_Method__2 {
            get {
                return ResourceManager.GetString("Withdraw_Method__2", resourceCulture);
            }
        }
        
        internal static string Withdraw_Method_3 {
            get {
                return ResourceManager.GetString("Withdraw_Method_3", resourceCulture);
            }
        }
        
        internal static string Withdraw_ChooseFromList {
            get {
                return ResourceManager.GetString("Withdraw_ChooseFromList", resourceCulture);
            }
        }
        
        internal static string Withdraw_Voucher_Text {
            get {
                return ResourceManager.GetString("Withdraw_Voucher_Text", resourceCulture);
            }
        }
        
        internal static string Withdraw_Code_Text {
            get {
                return ResourceManager.GetString("Withdraw_Code_Text", resourceCulture);
            }
        }
        
        internal static string Wallet_Bubble_AccountBalance {
            get {
                return ResourceManager.GetString("Wallet_Bubble_AccountBalance", resourceCulture);
            }
        }
        
        internal static string Wallet_Bubble_RewardsSum {
            get {
                return ResourceManager.GetString("Wallet_Bubble_RewardsSum", resourceCulture);
            }
        }
        
        internal static string Wallet_Bubble_Withdrawn {
            get {
                return ResourceManager.GetString("Wallet_Bubble_Withdrawn", resourceCulture);
            }
        }
        
        internal static string Wallet_Bubble_Taxes {
            get {
                return ResourceManager.GetString("Wallet_Bubble_Taxes", resourceCulture);
            }
        }
        
        internal static string Wallet_Transaction_Reward {
            get {
                return ResourceManager.GetString("Wallet_Transaction_Reward", resourceCulture);
            }
        }
        
        internal static string Wallet_Transaction_Taxes {
            get {
                return ResourceManager.GetString("Wallet_Transaction_Taxes", resourceCulture);
            }
        }
        
        internal static string Trainings_TextStarted {
            get {
                return ResourceManager.GetString("Trainings_TextStarted", resourceCulture);
            }
        }
        
        internal static string Trainings_QuestionNumber {
            get {
                return ResourceManager.GetString("Trainings_QuestionNumber", resourceCulture);
            }
        }
        
        internal static string Trainings_TextCompleted {
            get {
                return ResourceManager.GetString("Trainings_TextCompleted", resourceCulture);
            }
        }
        
        internal static string Trainings_FastCash {
            get {
                return ResourceManager.GetString("Trainings_FastCash", resourceCulture);
            }
        }
        
        internal static string Trainings_FastCash_Description {
            get {
                return ResourceManager.GetString("Trainings_FastCash_Description", resourceCulture);
            }
        }
        
        internal static string Trainings_ContinueTraining {
            get {
                return ResourceManager.GetString("Trainings_ContinueTraining", resourceCulture);
            }
        }
        
        internal static string Trainings_ContinueTraining_Description {
            get {
                return ResourceManager.GetString("Trainings_ContinueTraining_Description", resourceCulture);
            }
        }
        
        internal static string Trainings_AllTrainings {
            get {
                return ResourceManager.GetString("Trainings_AllTrainings", resourceCulture);
            }
        }
        
        internal static string Trainings_AllTrainings_Description {
            get {
                return ResourceManager.GetString("Trainings_AllTrainings_Description", resourceCulture);
            }
        }
        
        internal static string Trainings_CompletedTrainings {
            get {
                return ResourceManager.GetString("Trainings_CompletedTrainings", resourceCulture);
            }
        }
        
        internal static string Trainings_CompletedTrainings_Description {
            get {
                return ResourceManager.GetString("Trainings_CompletedTrainings_Description", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Training_Title_Success {
            get {
                return ResourceManager.GetString("TaskInfo_Training_Title_Success", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Training_Title_Fail {
            get {
                return ResourceManager.GetString("TaskInfo_Training_Title_Fail", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Training_Message_Success {
            get {
                return ResourceManager.GetString("TaskInfo_Training_Message_Success", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Training_Message_Fail {
            get {
                return ResourceManager.GetString("TaskInfo_Training_Message_Fail", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Training_Button_Success {
            get {
                return ResourceManager.GetString("TaskInfo_Training_Button_Success", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Training_Button_Fail {
            get {
                return ResourceManager.GetString("TaskInfo_Training_Button_Fail", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Hint_SearchPlaceholder {
            get {
                return ResourceManager.GetString("HelpMenu_Hint_SearchPlaceholder", resourceCulture);
            }
        }
        
        internal static string HelpMenu_SearchNotStartedText {
            get {
                return ResourceManager.GetString("HelpMenu_SearchNotStartedText", resourceCulture);
            }
        }
        
        internal static string HelpMenu_SearchNotStartedText_2 {
            get {
                return ResourceManager.GetString("HelpMenu_SearchNotStartedText_2", resourceCulture);
            }
        }
        
        internal static string HelpMenu_ResultsNotFound {
            get {
                return ResourceManager.GetString("HelpMenu_ResultsNotFound", resourceCulture);
            }
        }
        
        internal static string HelpMenu_WasHelpful {
            get {
                return ResourceManager.GetString("HelpMenu_WasHelpful", resourceCulture);
            }
        }
        
        internal static string Settings_Text_EditProfile {
            get {
                return ResourceManager.GetString("Settings_Text_EditProfile", resourceCulture);
            }
        }
        
        internal static string Settings_Text_EditNotifications {
            get {
                return ResourceManager.GetString("Settings_Text_EditNotifications", resourceCulture);
            }
        }
        
        internal static string Settings_Text_EditAddress {
            get {
                return ResourceManager.GetString("Settings_Text_EditAddress", resourceCulture);
            }
        }
        
        internal static string Settings_Text_EditTaxData {
            get {
                return ResourceManager.GetString("Settings_Text_EditTaxData", resourceCulture);
            }
        }
        
        internal static string Settings_Title_Notifications {
            get {
                return ResourceManager.GetString("Settings_Title_Notifications", resourceCulture);
            }
        }
        
        internal static string Settings_Title_ContactData {
            get {
                return ResourceManager.GetString("Settings_Title_ContactData", resourceCulture);
            }
        }
        
        internal static string Settings_Title_TaxData {
            get {
                return ResourceManager.GetString("Settings_Title_TaxData", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_EditButton {
            get {
                return ResourceManager.GetString("ProfileSettings_EditButton", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_ChangePasswordButton {
            get {
                return ResourceManager.GetString("ProfileSettings_ChangePasswordButton", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_PhoneTitle {
            get {
                return ResourceManager.GetString("ProfileSettings_PhoneTitle", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_SexTitle {
            get {
                return ResourceManager.GetString("ProfileSettings_SexTitle", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_PasswordTitle {
            get {
                return ResourceManager.GetString("ProfileSettings_PasswordTitle", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_SexMale {
            get {
                return ResourceManager.GetString("ProfileSettings_SexMale", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_SexFemale {
            get {
                return ResourceManager.GetString("ProfileSettings_SexFemale", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_PasswordDescription {
            get {
                return ResourceManager.GetString("ProfileSettings_PasswordDescription", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_Password_Hint_0 {
            get {
                return ResourceManager.GetString("ProfileSettings_Password_Hint_0", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_Password_Hint_1 {
            get {
                return ResourceManager.GetString("ProfileSettings_Password_Hint_1", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_Password_Hint_2 {
            get {
                return ResourceManager.GetString("ProfileSettings_Password_Hint_2", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_NameChange_Hint {
            get {
                return ResourceManager.GetString("ProfileSettings_NameChange_Hint", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_NotificationEmail {
            get {
                return ResourceManager.GetString("NotificationSettings_NotificationEmail", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_NotificationPush {
            get {
                return ResourceManager.GetString("NotificationSettings_NotificationPush", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_NotificationSMS {
            get {
                return ResourceManager.GetString("NotificationSettings_NotificationSMS", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_Switch_1 {
            get {
                return ResourceManager.GetString("NotificationSettings_Switch_1", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_Switch_2 {
            get {
                return ResourceManager.GetString("NotificationSettings_Switch_2", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_Switch_3 {
            get {
                return ResourceManager.GetString("NotificationSettings_Switch_3", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_Switch_4 {
            get {
                return ResourceManager.GetString("NotificationSettings_Switch_4", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_Switch_5 {
            get {
                return ResourceManager.GetString("NotificationSettings_Switch_5", resourceCulture);
            }
        }
        
        internal static string NotificationSettings_Switch_AllPushes {
            get {
                return ResourceManager.GetString("NotificationSettings_Switch_AllPushes", resourceCulture);
            }
        }
        
        internal static string ContactData_RegisterAddress {
            get {
                return ResourceManager.GetString("ContactData_RegisterAddress", resourceCulture);
            }
        }
        
        internal static string ContactData_LivingAddress {
            get {
                return ResourceManager.GetString("ContactData_LivingAddress", resourceCulture);
            }
        }
        
        internal static string ContactData_CorrespondenceAddress {
            get {
                return ResourceManager.GetString("ContactData_CorrespondenceAddress", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_Street {
            get {
                return ResourceManager.GetString("ContactData_Address_Street", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_HomeNumber {
            get {
                return ResourceManager.GetString("ContactData_Address_HomeNumber", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_DoorNumber {
            get {
                return ResourceManager.GetString("ContactData_Address_DoorNumber", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_PostalCode {
            get {
                return ResourceManager.GetString("ContactData_Address_PostalCode", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_City {
            get {
                return ResourceManager.GetString("ContactData_Address_City", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_Post {
            get {
                return ResourceManager.GetString("ContactData_Address_Post", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_County {
            get {
                return ResourceManager.GetString("ContactData_Address_County", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_Commune {
            get {
                return ResourceManager.GetString("ContactData_Address_Commune", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_Voivodeship {
            get {
                return ResourceManager.GetString("ContactData_Address_Voivodeship", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_Country {
            get {
                return ResourceManager.GetString("ContactData_Address_Country", resourceCulture);
            }
        }
        
        internal static string ContactData_Address_TheSameCheckbox {
            get {
                return ResourceManager.GetString("ContactData_Address_TheSameCheckbox", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_Name {
            get {
                return ResourceManager.GetString("TaxData_Hint_Name", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_SecondName {
            get {
                return ResourceManager.GetString("TaxData_Hint_SecondName", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_Surname {
            get {
                return ResourceManager.GetString("TaxData_Hint_Surname", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_Nationality {
            get {
                return ResourceManager.GetString("TaxData_Hint_Nationality", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_ResidenceArea {
            get {
                return ResourceManager.GetString("TaxData_Hint_ResidenceArea", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_Pesel {
            get {
                return ResourceManager.GetString("TaxData_Hint_Pesel", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_BirthDate {
            get {
                return ResourceManager.GetString("TaxData_Hint_BirthDate", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_IdDocumentType {
            get {
                return ResourceManager.GetString("TaxData_Hint_IdDocumentType", resourceCulture);
            }
        }
        
        internal static string TaxData_Id_Passport {
            get {
                return ResourceManager.GetString("TaxData_Id_Passport", resourceCulture);
            }
        }
        
        internal static string TaxData_Id_PersonalIdCard {
            get {
                return ResourceManager.GetString("TaxData_Id_PersonalIdCard", resourceCulture);
            }
        }
        
        internal static string TaxData_Id_IdNumber {
            get {
                return ResourceManager.GetString("TaxData_Id_IdNumber", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_TaxOffice {
            get {
                return ResourceManager.GetString("TaxData_Hint_TaxOffice", resourceCulture);
            }
        }
        
        internal static string TaxData_Hint_SocialInsurenceOffice {
            get {
                return ResourceManager.GetString("TaxData_Hint_SocialInsurenceOffice", resourceCulture);
            }
        }
        
        internal static string TaxData_SelectAgreementType {
            get {
                return ResourceManager.GetString("TaxData_SelectAgreementType", resourceCulture);
            }
        }
        
        internal static string TaxData_Contract {
            get {
                return ResourceManager.GetString("TaxData_Contract", resourceCulture);
            }
        }
        
        internal static string TaxData_Invoice {
            get {
                return ResourceManager.GetString("TaxData_Invoice", resourceCulture);
            }
        }
        
        internal static string TaskInfoText_WriteCodeHere {
            get {
                return ResourceManager.GetString("TaskInfoText_WriteCodeHere", resourceCulture);
            }
        }
        
        internal static string Achievements_Visibility {
            get {
                return ResourceManager.GetString("Achievements_Visibility", resourceCulture);
            }
        }
        
        internal static string Check_Internet_connection_and_try_again {
            get {
                return ResourceManager.GetString("Check Internet connection and try again", resourceCulture);
            }
        }
        
        internal static string Achievements_Finished {
            get {
                return ResourceManager.GetString("Achievements_Finished", resourceCulture);
            }
        }
        
        internal static string Achievements_NotFinished {
            get {
                return ResourceManager.GetString("Achievements_NotFinished", resourceCulture);
            }
        }
        
        internal static string Achievements_Trainings_Done {
            get {
                return ResourceManager.GetString("Achievements_Trainings_Done", resourceCulture);
            }
        }
        
        internal static string Achievements_Trainings_Started {
            get {
                return ResourceManager.GetString("Achievements_Trainings_Started", resourceCulture);
            }
        }
        
        internal static string UserSettings_ConnectedWithKD {
            get {
                return ResourceManager.GetString("UserSettings_ConnectedWithKD", resourceCulture);
            }
        }
        
        internal static string UserSettings_Logout {
            get {
                return ResourceManager.GetString("UserSettings_Logout", resourceCulture);
            }
        }
        
        internal static string Menu_Profile {
            get {
                return ResourceManager.GetString("Menu_Profile", resourceCulture);
            }
        }
        
        internal static string Menu_ViewSettings {
            get {
                return ResourceManager.GetString("Menu_ViewSettings", resourceCulture);
            }
        }
        
        internal static string Menu_Notifications {
            get {
                return ResourceManager.GetString("Menu_Notifications", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Filter_List {
            get {
                return ResourceManager.GetString("CommandCenter_Filter_List", resourceCulture);
            }
        }
        
        internal static string CommandCenter_Filter_MapAndList {
            get {
                return ResourceManager.GetString("CommandCenter_Filter_MapAndList", resourceCulture);
            }
        }
        
        internal static string Task_Number {
            get {
                return ResourceManager.GetString("Task_Number", resourceCulture);
            }
        }
        
        internal static string TaskInfo_IsTrainingFinished {
            get {
                return ResourceManager.GetString("TaskInfo_IsTrainingFinished", resourceCulture);
            }
        }
        
        internal static string TaskForm_Add {
            get {
                return ResourceManager.GetString("TaskForm_Add", resourceCulture);
            }
        }
        
        internal static string TaskForm_Next {
            get {
                return ResourceManager.GetString("TaskForm_Next", resourceCulture);
            }
        }
        
        internal static string Wallet_Transaction_Taxes_Vat {
            get {
                return ResourceManager.GetString("Wallet_Transaction_Taxes_Vat", resourceCulture);
            }
        }
        
        internal static string Training_Needed {
            get {
                return ResourceManager.GetString("Training_Needed", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Results_SingleEnding {
            get {
                return ResourceManager.GetString("HelpMenu_Results_SingleEnding", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Results_234Ending {
            get {
                return ResourceManager.GetString("HelpMenu_Results_234Ending", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Results_AllEnding {
            get {
                return ResourceManager.GetString("HelpMenu_Results_AllEnding", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Category_SingleEnding {
            get {
                return ResourceManager.GetString("HelpMenu_Category_SingleEnding", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Category_234Ending {
            get {
                return ResourceManager.GetString("HelpMenu_Category_234Ending", resourceCulture);
            }
        }
        
        internal static string HelpMenu_Category_AllEnding {
            get {
                return ResourceManager.GetString("HelpMenu_Category_AllEnding", resourceCulture);
            }
        }
        
        internal static string LegalSettings_DisabilityLevel {
            get {
                return ResourceManager.GetString("LegalSettings_DisabilityLevel", resourceCulture);
            }
        }
        
        internal static string LegalSettings_HowToInvoice {
            get {
                return ResourceManager.GetString("LegalSettings_HowToInvoice", resourceCulture);
            }
        }
        
        internal static string LegalSettings_WriteAnEmail {
            get {
                return ResourceManager.GetString("LegalSettings_WriteAnEmail", resourceCulture);
            }
        }
        
        internal static string LegalSettings_SelectOneSentenceAboutYou {
            get {
                return ResourceManager.GetString("LegalSettings_SelectOneSentenceAboutYou", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_1 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_1", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_2 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_2", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_3 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_3", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_4 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_4", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_5 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_5", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_6 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_6", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_7 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_7", resourceCulture);
            }
        }
        
        internal static string LegalSettings_Sentence_8 {
            get {
                return ResourceManager.GetString("LegalSettings_Sentence_8", resourceCulture);
            }
        }
        
        internal static string Payment_SearchHint {
            get {
                return ResourceManager.GetString("Payment_SearchHint", resourceCulture);
            }
        }
        
        internal static string UppercaseNo {
            get {
                return ResourceManager.GetString("UppercaseNo", resourceCulture);
            }
        }
        
        internal static string UppercaseYes {
            get {
                return ResourceManager.GetString("UppercaseYes", resourceCulture);
            }
        }
        
        internal static string RemindPassword_TitleSMS {
            get {
                return ResourceManager.GetString("RemindPassword_TitleSMS", resourceCulture);
            }
        }
        
        internal static string RemindPassword_EnterPhoneNumberAgain {
            get {
                return ResourceManager.GetString("RemindPassword_EnterPhoneNumberAgain", resourceCulture);
            }
        }
        
        internal static string CommandGoto_DefaultTitle {
            get {
                return ResourceManager.GetString("CommandGoto_DefaultTitle", resourceCulture);
            }
        }
        
        internal static string CommandGoto_Address {
            get {
                return ResourceManager.GetString("CommandGoto_Address", resourceCulture);
            }
        }
        
        internal static string CommandGoto_Distance {
            get {
                return ResourceManager.GetString("CommandGoto_Distance", resourceCulture);
            }
        }
        
        internal static string CommandGoto_DefaultDescription1 {
            get {
                return ResourceManager.GetString("CommandGoto_DefaultDescription1", resourceCulture);
            }
        }
        
        internal static string CommandGoto_DefaultDescription2 {
            get {
                return ResourceManager.GetString("CommandGoto_DefaultDescription2", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_Continue {
            get {
                return ResourceManager.GetString("CommandCenter_List_Continue", resourceCulture);
            }
        }
        
        internal static string CommandCenter_StartingView {
            get {
                return ResourceManager.GetString("CommandCenter_StartingView", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_ToRealization {
            get {
                return ResourceManager.GetString("CommandCenter_List_ToRealization", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_Date_today {
            get {
                return ResourceManager.GetString("CommandCenter_List_Date_today", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_Date_noDeadline {
            get {
                return ResourceManager.GetString("CommandCenter_List_Date_noDeadline", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_Date_oneday {
            get {
                return ResourceManager.GetString("CommandCenter_List_Date_oneday", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_Date_manyDays {
            get {
                return ResourceManager.GetString("CommandCenter_List_Date_manyDays", resourceCulture);
            }
        }
        
        internal static string CommandCenter_List_Date_month {
            get {
                return ResourceManager.GetString("CommandCenter_List_Date_month", resourceCulture);
            }
        }
        
        internal static string CommandCenter_MyTodaysTasks {
            get {
                return ResourceManager.GetString("CommandCenter_MyTodaysTasks", resourceCulture);
            }
        }
        
        internal static string CommandCenter_MyFutureTasks {
            get {
                return ResourceManager.GetString("CommandCenter_MyFutureTasks", resourceCulture);
            }
        }
        
        internal static string CommandCenter_CompletedToday {
            get {
                return ResourceManager.GetString("CommandCenter_CompletedToday", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Video {
            get {
                return ResourceManager.GetString("TaskInfoButton_Video", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Video_Again {
            get {
                return ResourceManager.GetString("TaskInfoButton_Video_Again", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Photo {
            get {
                return ResourceManager.GetString("TaskInfoButton_Photo", resourceCulture);
            }
        }
        
        internal static string Rtr_ScanFailed {
            get {
                return ResourceManager.GetString("Rtr_ScanFailed", resourceCulture);
            }
        }
        
        internal static string Rtr_ToScanCount {
            get {
                return ResourceManager.GetString("Rtr_ToScanCount", resourceCulture);
            }
        }
        
        internal static string Rtr_ScannedCount {
            get {
                return ResourceManager.GetString("Rtr_ScannedCount", resourceCulture);
            }
        }
        
        internal static string Rtr_Price {
            get {
                return ResourceManager.GetString("Rtr_Price", resourceCulture);
            }
        }
        
        internal static string Rtr_TryAgain {
            get {
                return ResourceManager.GetString("Rtr_TryAgain", resourceCulture);
            }
        }
        
        internal static string Rtr_WrongPrice_Title {
            get {
                return ResourceManager.GetString("Rtr_WrongPrice_Title", resourceCulture);
            }
        }
        
        internal static string Rtr_WrongPrice_Message {
            get {
                return ResourceManager.GetString("Rtr_WrongPrice_Message", resourceCulture);
            }
        }
        
        internal static string Rtr_RetryScan {
            get {
                return ResourceManager.GetString("Rtr_RetryScan", resourceCulture);
            }
        }
        
        internal static string Rtr_Verifying {
            get {
                return ResourceManager.GetString("Rtr_Verifying", resourceCulture);
            }
        }
        
        internal static string Rtr_EnterManually {
            get {
                return ResourceManager.GetString("Rtr_EnterManually", resourceCulture);
            }
        }
        
        internal static string Rtr_Accept {
            get {
                return ResourceManager.GetString("Rtr_Accept", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Rtr {
            get {
                return ResourceManager.GetString("TaskInfoButton_Rtr", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Rtr_Again {
            get {
                return ResourceManager.GetString("TaskInfoButton_Rtr_Again", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_AnotherPhoto {
            get {
                return ResourceManager.GetString("TaskInfoButton_AnotherPhoto", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Scan {
            get {
                return ResourceManager.GetString("TaskInfoButton_Scan", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_SaveAndClose {
            get {
                return ResourceManager.GetString("TaskInfoButton_SaveAndClose", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_FindAndScan {
            get {
                return ResourceManager.GetString("TaskInfoButton_FindAndScan", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_AdditionalData_Text {
            get {
                return ResourceManager.GetString("TaskInfoButton_AdditionalData_Text", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Scanned {
            get {
                return ResourceManager.GetString("TaskInfoButton_Scanned", resourceCulture);
            }
        }
        
        internal static string Withdraw_Method_2 {
            get {
                return ResourceManager.GetString("Withdraw_Method_2", resourceCulture);
            }
        }
        
        internal static string Trainings_IsTrainingWatched {
            get {
                return ResourceManager.GetString("Trainings_IsTrainingWatched", resourceCulture);
            }
        }
        
        internal static string Confirm_ChangeLanguage_Title {
            get {
                return ResourceManager.GetString("Confirm_ChangeLanguage_Title", resourceCulture);
            }
        }
        
        internal static string Confirm_ChangeLanguage_Body {
            get {
                return ResourceManager.GetString("Confirm_ChangeLanguage_Body", resourceCulture);
            }
        }
        
        internal static string Confirm_ChangeRestart_Body {
            get {
                return ResourceManager.GetString("Confirm_ChangeRestart_Body", resourceCulture);
            }
        }
        
        internal static string FakeGps_Title {
            get {
                return ResourceManager.GetString("FakeGps_Title", resourceCulture);
            }
        }
        
        internal static string FakeGps_Message {
            get {
                return ResourceManager.GetString("FakeGps_Message", resourceCulture);
            }
        }
        
        internal static string FakeGps_RemoveApplicationButton {
            get {
                return ResourceManager.GetString("FakeGps_RemoveApplicationButton", resourceCulture);
            }
        }
        
        internal static string FakeGps_ReportExceptionButton {
            get {
                return ResourceManager.GetString("FakeGps_ReportExceptionButton", resourceCulture);
            }
        }
        
        internal static string FakeGps_Report_Title {
            get {
                return ResourceManager.GetString("FakeGps_Report_Title", resourceCulture);
            }
        }
        
        internal static string FakeGps_Report_Message {
            get {
                return ResourceManager.GetString("FakeGps_Report_Message", resourceCulture);
            }
        }
        
        internal static string FakeGps_Report_AlreadyReported {
            get {
                return ResourceManager.GetString("FakeGps_Report_AlreadyReported", resourceCulture);
            }
        }
        
        internal static string FakeGps_Report_Fail {
            get {
                return ResourceManager.GetString("FakeGps_Report_Fail", resourceCulture);
            }
        }
        
        internal static string FakeGps_Report_RemoveApplicationButton {
            get {
                return ResourceManager.GetString("FakeGps_Report_RemoveApplicationButton", resourceCulture);
            }
        }
        
        internal static string CloseApplication {
            get {
                return ResourceManager.GetString("CloseApplication", resourceCulture);
            }
        }
        
        internal static string Gps_NotWorking_Title {
            get {
                return ResourceManager.GetString("Gps_NotWorking_Title", resourceCulture);
            }
        }
        
        internal static string Gps_NotWorking_Message {
            get {
                return ResourceManager.GetString("Gps_NotWorking_Message", resourceCulture);
            }
        }
        
        internal static string Gps_NotWorking_StartGpsButton {
            get {
                return ResourceManager.GetString("Gps_NotWorking_StartGpsButton", resourceCulture);
            }
        }
        
        internal static string Dialog_PleaseWait {
            get {
                return ResourceManager.GetString("Dialog_PleaseWait", resourceCulture);
            }
        }
        
        internal static string Wrong_Version_Title {
            get {
                return ResourceManager.GetString("Wrong_Version_Title", resourceCulture);
            }
        }
        
        internal static string Wrong_Version_Message {
            get {
                return ResourceManager.GetString("Wrong_Version_Message", resourceCulture);
            }
        }
        
        internal static string Wrong_Version_Button {
            get {
                return ResourceManager.GetString("Wrong_Version_Button", resourceCulture);
            }
        }
        
        internal static string Ean_ManualInput_Prompt {
            get {
                return ResourceManager.GetString("Ean_ManualInput_Prompt", resourceCulture);
            }
        }
        
        internal static string Ean_ManualInput_Prompt_Message {
            get {
                return ResourceManager.GetString("Ean_ManualInput_Prompt_Message", resourceCulture);
            }
        }
        
        internal static string Ean_ManualInput_Placeholder {
            get {
                return ResourceManager.GetString("Ean_ManualInput_Placeholder", resourceCulture);
            }
        }
        
        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        internal static string Chat_Connected {
            get {
                return ResourceManager.GetString("Chat_Connected", resourceCulture);
            }
        }
        
        internal static string Chat_Disconnected {
            get {
                return ResourceManager.GetString("Chat_Disconnected", resourceCulture);
            }
        }
        
        internal static string ErrorOccuredForCommand {
            get {
                return ResourceManager.GetString("ErrorOccuredForCommand", resourceCulture);
            }
        }
        
        internal static string WrongPinCode {
            get {
                return ResourceManager.GetString("WrongPinCode", resourceCulture);
            }
        }
        
        internal static string WrongVideoRecordingTime {
            get {
                return ResourceManager.GetString("WrongVideoRecordingTime", resourceCulture);
            }
        }
        
        internal static string WrongAudioRecordingTime {
            get {
                return ResourceManager.GetString("WrongAudioRecordingTime", resourceCulture);
            }
        }
        
        internal static string Ean_Wrong_Product {
            get {
                return ResourceManager.GetString("Ean_Wrong_Product", resourceCulture);
            }
        }
        
        internal static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        internal static string ErrorOccured {
            get {
                return ResourceManager.GetString("ErrorOccured", resourceCulture);
            }
        }
        
        internal static string Chat_Message_Sending {
            get {
                return ResourceManager.GetString("Chat_Message_Sending", resourceCulture);
            }
        }
        
        internal static string Chat_Message_Sent {
            get {
                return ResourceManager.GetString("Chat_Message_Sent", resourceCulture);
            }
        }
        
        internal static string Chat_Message_NotSent {
            get {
                return ResourceManager.GetString("Chat_Message_NotSent", resourceCulture);
            }
        }
        
        internal static string Checking_Pin_Code {
            get {
                return ResourceManager.GetString("Checking_Pin_Code", resourceCulture);
            }
        }
        
        internal static string Ean_NotFoundInDatabase_Title {
            get {
                return ResourceManager.GetString("Ean_NotFoundInDatabase_Title", resourceCulture);
            }
        }
        
        internal static string Ean_NotFoundInDatabase_Message {
            get {
                return ResourceManager.GetString("Ean_NotFoundInDatabase_Message", resourceCulture);
            }
        }
        
        internal static string Ean_AlreadyScanned_Title {
            get {
                return ResourceManager.GetString("Ean_AlreadyScanned_Title", resourceCulture);
            }
        }
        
        internal static string Ean_AlreadyScanned_Message {
            get {
                return ResourceManager.GetString("Ean_AlreadyScanned_Message", resourceCulture);
            }
        }
        
        internal static string ScanReport_Placeholder {
            get {
                return ResourceManager.GetString("ScanReport_Placeholder", resourceCulture);
            }
        }
        
        internal static string ScanReport_Title {
            get {
                return ResourceManager.GetString("ScanReport_Title", resourceCulture);
            }
        }
        
        internal static string ScanReport_WrongDomain {
            get {
                return ResourceManager.GetString("ScanReport_WrongDomain", resourceCulture);
            }
        }
        
        internal static string ScanReport_WillTypeOnceMore {
            get {
                return ResourceManager.GetString("ScanReport_WillTypeOnceMore", resourceCulture);
            }
        }
        
        internal static string Menu_History {
            get {
                return ResourceManager.GetString("Menu_History", resourceCulture);
            }
        }
        
        internal static string Loading_History_Screen_Text {
            get {
                return ResourceManager.GetString("Loading_History_Screen_Text", resourceCulture);
            }
        }
        
        internal static string Menu_Agent_Worker_History {
            get {
                return ResourceManager.GetString("Menu_Agent_Worker_History", resourceCulture);
            }
        }
        
        internal static string Agent_Worker_History_Done_Date {
            get {
                return ResourceManager.GetString("Agent_Worker_History_Done_Date", resourceCulture);
            }
        }
        
        internal static string Rtr_Online {
            get {
                return ResourceManager.GetString("Rtr_Online", resourceCulture);
            }
        }
        
        internal static string Response_UserDoesNotExist {
            get {
                return ResourceManager.GetString("Response_UserDoesNotExist", resourceCulture);
            }
        }
        
        internal static string ResetPassword_EmailEmpty {
            get {
                return ResourceManager.GetString("ResetPassword_EmailEmpty", resourceCulture);
            }
        }
        
        internal static string ResetPassword_EmailSent {
            get {
                return ResourceManager.GetString("ResetPassword_EmailSent", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_400 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_400", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_401 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_401", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_404 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_404", resourceCulture);
            }
        }
        
        internal static string Command_ErrorCode_404 {
            get {
                return ResourceManager.GetString("Command_ErrorCode_404", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_460 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_460", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_461 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_461", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_462 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_462", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_463 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_463", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_465 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_465", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_466 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_466", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_467 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_467", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_468 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_468", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_469 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_469", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_470 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_470", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_471 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_471", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_472 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_472", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_473 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_473", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_475 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_475", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_477 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_477", resourceCulture);
            }
        }
        
        internal static string Shell_Task_Done {
            get {
                return ResourceManager.GetString("Shell_Task_Done", resourceCulture);
            }
        }
        
        internal static string Rrt_Camera_Occupied {
            get {
                return ResourceManager.GetString("Rrt_Camera_Occupied", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_500 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_500", resourceCulture);
            }
        }
        
        internal static string CustomCamera_ConfigurationFailed {
            get {
                return ResourceManager.GetString("CustomCamera_ConfigurationFailed", resourceCulture);
            }
        }
        
        internal static string CommandDuplicate_DeleteTitle {
            get {
                return ResourceManager.GetString("CommandDuplicate_DeleteTitle", resourceCulture);
            }
        }
        
        internal static string CommandDuplicate_DeleteMessage {
            get {
                return ResourceManager.GetString("CommandDuplicate_DeleteMessage", resourceCulture);
            }
        }
        
        internal static string Rrt_Manually {
            get {
                return ResourceManager.GetString("Rrt_Manually", resourceCulture);
            }
        }
        
        internal static string Rtr_Ai {
            get {
                return ResourceManager.GetString("Rtr_Ai", resourceCulture);
            }
        }
        
        internal static string Rtr_ConnectionFailed {
            get {
                return ResourceManager.GetString("Rtr_ConnectionFailed", resourceCulture);
            }
        }
        
        internal static string Rtr_AiPriceError {
            get {
                return ResourceManager.GetString("Rtr_AiPriceError", resourceCulture);
            }
        }
        
        internal static string Rtr_RtrPriceError {
            get {
                return ResourceManager.GetString("Rtr_RtrPriceError", resourceCulture);
            }
        }
        
        internal static string Rtr_AcceptPriceError {
            get {
                return ResourceManager.GetString("Rtr_AcceptPriceError", resourceCulture);
            }
        }
        
        internal static string Camera_Reset_Error {
            get {
                return ResourceManager.GetString("Camera_Reset_Error", resourceCulture);
            }
        }
        
        internal static string No_Picture_Choosen {
            get {
                return ResourceManager.GetString("No_Picture_Choosen", resourceCulture);
            }
        }
        
        internal static string No_Picture_Choosen_Privilages {
            get {
                return ResourceManager.GetString("No_Picture_Choosen_Privilages", resourceCulture);
            }
        }
        
        internal static string No_Photo_Open_App {
            get {
                return ResourceManager.GetString("No_Photo_Open_App", resourceCulture);
            }
        }
        
        internal static string Deleting_Element {
            get {
                return ResourceManager.GetString("Deleting_Element", resourceCulture);
            }
        }
        
        internal static string Confirm_EAN_Delete {
            get {
                return ResourceManager.GetString("Confirm_EAN_Delete", resourceCulture);
            }
        }
        
        internal static string No_Search_Result {
            get {
                return ResourceManager.GetString("No_Search_Result", resourceCulture);
            }
        }
        
        internal static string Senfing_Photo_Error {
            get {
                return ResourceManager.GetString("Senfing_Photo_Error", resourceCulture);
            }
        }
        
        internal static string Confirm_Code_Check {
            get {
                return ResourceManager.GetString("Confirm_Code_Check", resourceCulture);
            }
        }
        
        internal static string Price_Mask {
            get {
                return ResourceManager.GetString("Price_Mask", resourceCulture);
            }
        }
        
        internal static string Command_Not_Supported {
            get {
                return ResourceManager.GetString("Command_Not_Supported", resourceCulture);
            }
        }
        
        internal static string You_Are_Changing_Your_Email {
            get {
                return ResourceManager.GetString("You_Are_Changing_Your_Email", resourceCulture);
            }
        }
        
        internal static string What_Is_Your_New_Email {
            get {
                return ResourceManager.GetString("What_Is_Your_New_Email", resourceCulture);
            }
        }
        
        internal static string You_Are_Changing_Phone {
            get {
                return ResourceManager.GetString("You_Are_Changing_Phone", resourceCulture);
            }
        }
        
        internal static string What_Is_Your_New_Phone {
            get {
                return ResourceManager.GetString("What_Is_Your_New_Phone", resourceCulture);
            }
        }
        
        internal static string You_Are_Changing_Password {
            get {
                return ResourceManager.GetString("You_Are_Changing_Password", resourceCulture);
            }
        }
        
        internal static string You_Are_Changing_Name {
            get {
                return ResourceManager.GetString("You_Are_Changing_Name", resourceCulture);
            }
        }
        
        internal static string What_Is_Your_New_Name {
            get {
                return ResourceManager.GetString("What_Is_Your_New_Name", resourceCulture);
            }
        }
        
        internal static string LoginLogin_Hint {
            get {
                return ResourceManager.GetString("LoginLogin_Hint", resourceCulture);
            }
        }
        
        internal static string LoginLogin_Subtitle {
            get {
                return ResourceManager.GetString("LoginLogin_Subtitle", resourceCulture);
            }
        }
        
        internal static string LoginLogin_Title {
            get {
                return ResourceManager.GetString("LoginLogin_Title", resourceCulture);
            }
        }
        
        internal static string FuelHistory_Header {
            get {
                return ResourceManager.GetString("FuelHistory_Header", resourceCulture);
            }
        }
        
        internal static string FuelHistory_MyHeader {
            get {
                return ResourceManager.GetString("FuelHistory_MyHeader", resourceCulture);
            }
        }
        
        internal static string FuelHistory_OtherHeader {
            get {
                return ResourceManager.GetString("FuelHistory_OtherHeader", resourceCulture);
            }
        }
        
        internal static string FuelHistory_Price {
            get {
                return ResourceManager.GetString("FuelHistory_Price", resourceCulture);
            }
        }
        
        internal static string FuelHistory_CurrencySuffix {
            get {
                return ResourceManager.GetString("FuelHistory_CurrencySuffix", resourceCulture);
            }
        }
        
        internal static string Menu_FuelsHistory {
            get {
                return ResourceManager.GetString("Menu_FuelsHistory", resourceCulture);
            }
        }
        
        internal static string RatePhoto_RateTitle {
            get {
                return ResourceManager.GetString("RatePhoto_RateTitle", resourceCulture);
            }
        }
        
        internal static string RatePhoto_Accept {
            get {
                return ResourceManager.GetString("RatePhoto_Accept", resourceCulture);
            }
        }
        
        internal static string RatePhoto_Reject {
            get {
                return ResourceManager.GetString("RatePhoto_Reject", resourceCulture);
            }
        }
        
        internal static string RatePhoto_NoMoreToRate {
            get {
                return ResourceManager.GetString("RatePhoto_NoMoreToRate", resourceCulture);
            }
        }
        
        internal static string Number_OutOfBounds {
            get {
                return ResourceManager.GetString("Number_OutOfBounds", resourceCulture);
            }
        }
        
        internal static string RatePhoto_CommentTitle {
            get {
                return ResourceManager.GetString("RatePhoto_CommentTitle", resourceCulture);
            }
        }
        
        internal static string TutorialDescription {
            get {
                return ResourceManager.GetString("TutorialDescription", resourceCulture);
            }
        }
        
        internal static string TutorialTitle {
            get {
                return ResourceManager.GetString("TutorialTitle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_BigHours {
            get {
                return ResourceManager.GetString("PreciseTime_BigHours", resourceCulture);
            }
        }
        
        internal static string PreciseTime_BigMinutes {
            get {
                return ResourceManager.GetString("PreciseTime_BigMinutes", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Day {
            get {
                return ResourceManager.GetString("PreciseTime_Day", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Days {
            get {
                return ResourceManager.GetString("PreciseTime_Days", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Hour {
            get {
                return ResourceManager.GetString("PreciseTime_Hour", resourceCulture);
            }
        }
        
        internal static string PreciseTime_LittleHours {
            get {
                return ResourceManager.GetString("PreciseTime_LittleHours", resourceCulture);
            }
        }
        
        internal static string PreciseTime_LittleMinutes {
            get {
                return ResourceManager.GetString("PreciseTime_LittleMinutes", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Minute {
            get {
                return ResourceManager.GetString("PreciseTime_Minute", resourceCulture);
            }
        }
        
        internal static string CommandCenter_HistoricalTasks {
            get {
                return ResourceManager.GetString("CommandCenter_HistoricalTasks", resourceCulture);
            }
        }
        
        internal static string PhoneNumberMask {
            get {
                return ResourceManager.GetString("PhoneNumberMask", resourceCulture);
            }
        }
        
        internal static string TaskFinishedCongratulations {
            get {
                return ResourceManager.GetString("TaskFinishedCongratulations", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Done {
            get {
                return ResourceManager.GetString("PreciseTime_Done", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Rejected {
            get {
                return ResourceManager.GetString("PreciseTime_Rejected", resourceCulture);
            }
        }
        
        internal static string PreciseTime_UntilEnd {
            get {
                return ResourceManager.GetString("PreciseTime_UntilEnd", resourceCulture);
            }
        }
        
        internal static string DataTaken_Error {
            get {
                return ResourceManager.GetString("DataTaken_Error", resourceCulture);
            }
        }
        
        internal static string FullName_Placeholder {
            get {
                return ResourceManager.GetString("FullName_Placeholder", resourceCulture);
            }
        }
        
        internal static string PreciseTime_AwaitingRate {
            get {
                return ResourceManager.GetString("PreciseTime_AwaitingRate", resourceCulture);
            }
        }
        
        internal static string NoRulesAgreedError {
            get {
                return ResourceManager.GetString("NoRulesAgreedError", resourceCulture);
            }
        }
        
        internal static string SignUpFooterTitle {
            get {
                return ResourceManager.GetString("SignUpFooterTitle", resourceCulture);
            }
        }
        
        internal static string UnconfirmedAccount_Description {
            get {
                return ResourceManager.GetString("UnconfirmedAccount_Description", resourceCulture);
            }
        }
        
        internal static string UnconfirmedAccount_Title {
            get {
                return ResourceManager.GetString("UnconfirmedAccount_Title", resourceCulture);
            }
        }
        
        internal static string Filters_Cyclical {
            get {
                return ResourceManager.GetString("Filters_Cyclical", resourceCulture);
            }
        }
        
        internal static string Filters_Filtering {
            get {
                return ResourceManager.GetString("Filters_Filtering", resourceCulture);
            }
        }
        
        internal static string Filters_FilteringSubtitle {
            get {
                return ResourceManager.GetString("Filters_FilteringSubtitle", resourceCulture);
            }
        }
        
        internal static string Filters_Finished {
            get {
                return ResourceManager.GetString("Filters_Finished", resourceCulture);
            }
        }
        
        internal static string Filters_Info {
            get {
                return ResourceManager.GetString("Filters_Info", resourceCulture);
            }
        }
        
        internal static string Filters_Normal {
            get {
                return ResourceManager.GetString("Filters_Normal", resourceCulture);
            }
        }
        
        internal static string Filters_Priority {
            get {
                return ResourceManager.GetString("Filters_Priority", resourceCulture);
            }
        }
        
        internal static string Filters_Rate {
            get {
                return ResourceManager.GetString("Filters_Rate", resourceCulture);
            }
        }
        
        internal static string Filters_Sorting {
            get {
                return ResourceManager.GetString("Filters_Sorting", resourceCulture);
            }
        }
        
        internal static string Filters_SortingSubtitle {
            get {
                return ResourceManager.GetString("Filters_SortingSubtitle", resourceCulture);
            }
        }
        
        internal static string Filters_OrderLongTime {
            get {
                return ResourceManager.GetString("Filters_OrderLongTime", resourceCulture);
            }
        }
        
        internal static string Filters_OrderNewest {
            get {
                return ResourceManager.GetString("Filters_OrderNewest", resourceCulture);
            }
        }
        
        internal static string Filters_OrderShortTime {
            get {
                return ResourceManager.GetString("Filters_OrderShortTime", resourceCulture);
            }
        }
        
        internal static string Filters_Clear {
            get {
                return ResourceManager.GetString("Filters_Clear", resourceCulture);
            }
        }
        
        internal static string Filters_Show {
            get {
                return ResourceManager.GetString("Filters_Show", resourceCulture);
            }
        }
        
        internal static string PreciseTime_BigHour_Cycle {
            get {
                return ResourceManager.GetString("PreciseTime_BigHour_Cycle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_BigMinute_Cycle {
            get {
                return ResourceManager.GetString("PreciseTime_BigMinute_Cycle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Hour_Cycle {
            get {
                return ResourceManager.GetString("PreciseTime_Hour_Cycle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_Minute_Cycle {
            get {
                return ResourceManager.GetString("PreciseTime_Minute_Cycle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_SmallHour_Cycle {
            get {
                return ResourceManager.GetString("PreciseTime_SmallHour_Cycle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_SmallMinute_Cycle {
            get {
                return ResourceManager.GetString("PreciseTime_SmallMinute_Cycle", resourceCulture);
            }
        }
        
        internal static string PreciseTime_DeadlineExpired {
            get {
                return ResourceManager.GetString("PreciseTime_DeadlineExpired", resourceCulture);
            }
        }
        
        internal static string Delete_Account {
            get {
                return ResourceManager.GetString("Delete_Account", resourceCulture);
            }
        }
        
        internal static string Delete_Account_Message {
            get {
                return ResourceManager.GetString("Delete_Account_Message", resourceCulture);
            }
        }
        
        internal static string TaskInfo_Navigate {
            get {
                return ResourceManager.GetString("TaskInfo_Navigate", resourceCulture);
            }
        }
        
        internal static string Cycle_EndedAt {
            get {
                return ResourceManager.GetString("Cycle_EndedAt", resourceCulture);
            }
        }
        
        internal static string Drawing_Repeat {
            get {
                return ResourceManager.GetString("Drawing_Repeat", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_480 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_480", resourceCulture);
            }
        }
        
        internal static string Filters_OrderAlphabetical {
            get {
                return ResourceManager.GetString("Filters_OrderAlphabetical", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_FindAndFill {
            get {
                return ResourceManager.GetString("TaskInfoButton_FindAndFill", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_FoundedAndFilled {
            get {
                return ResourceManager.GetString("TaskInfoButton_FoundedAndFilled", resourceCulture);
            }
        }
        
        internal static string CommandTitle_Summary {
            get {
                return ResourceManager.GetString("CommandTitle_Summary", resourceCulture);
            }
        }
        
        internal static string Email_Address_Not_Valid {
            get {
                return ResourceManager.GetString("Email_Address_Not_Valid", resourceCulture);
            }
        }
        
        internal static string Mandatory_Order_Error {
            get {
                return ResourceManager.GetString("Mandatory_Order_Error", resourceCulture);
            }
        }
        
        internal static string Sensor_Last_Measurement {
            get {
                return ResourceManager.GetString("Sensor_Last_Measurement", resourceCulture);
            }
        }
        
        internal static string Date_Hint {
            get {
                return ResourceManager.GetString("Date_Hint", resourceCulture);
            }
        }
        
        internal static string Fields_are_not_valid {
            get {
                return ResourceManager.GetString("Fields_are_not_valid", resourceCulture);
            }
        }
        
        internal static string Do_you_want_abandon_changes {
            get {
                return ResourceManager.GetString("Do_you_want_abandon_changes", resourceCulture);
            }
        }
        
        internal static string Search_here_for_tasks {
            get {
                return ResourceManager.GetString("Search_here_for_tasks", resourceCulture);
            }
        }
        
        internal static string StudentId_Photo_Error {
            get {
                return ResourceManager.GetString("StudentId_Photo_Error", resourceCulture);
            }
        }
        
        internal static string SMS_Code_Resend {
            get {
                return ResourceManager.GetString("SMS_Code_Resend", resourceCulture);
            }
        }
        
        internal static string Wallet_Withdrawn {
            get {
                return ResourceManager.GetString("Wallet_Withdrawn", resourceCulture);
            }
        }
        
        internal static string Filters_BanksAndInsurance {
            get {
                return ResourceManager.GetString("Filters_BanksAndInsurance", resourceCulture);
            }
        }
        
        internal static string Filters_CarShowroomsAndServices {
            get {
                return ResourceManager.GetString("Filters_CarShowroomsAndServices", resourceCulture);
            }
        }
        
        internal static string Filters_GasAndElectricity {
            get {
                return ResourceManager.GetString("Filters_GasAndElectricity", resourceCulture);
            }
        }
        
        internal static string Filters_GasStations {
            get {
                return ResourceManager.GetString("Filters_GasStations", resourceCulture);
            }
        }
        
        internal static string Filters_HealthcareAndBeauty {
            get {
                return ResourceManager.GetString("Filters_HealthcareAndBeauty", resourceCulture);
            }
        }
        
        internal static string Filters_MinorServices {
            get {
                return ResourceManager.GetString("Filters_MinorServices", resourceCulture);
            }
        }
        
        internal static string Filters_Pharmacy {
            get {
                return ResourceManager.GetString("Filters_Pharmacy", resourceCulture);
            }
        }
        
        internal static string Filters_PublicPlaces {
            get {
                return ResourceManager.GetString("Filters_PublicPlaces", resourceCulture);
            }
        }
        
        internal static string Filters_RestaurantsAndBars {
            get {
                return ResourceManager.GetString("Filters_RestaurantsAndBars", resourceCulture);
            }
        }
        
        internal static string Filters_Shops {
            get {
                return ResourceManager.GetString("Filters_Shops", resourceCulture);
            }
        }
        
        internal static string Filters_SportAndRecreation {
            get {
                return ResourceManager.GetString("Filters_SportAndRecreation", resourceCulture);
            }
        }
        
        internal static string Menu_Rules {
            get {
                return ResourceManager.GetString("Menu_Rules", resourceCulture);
            }
        }
        
        internal static string Menu_MultiAccount {
            get {
                return ResourceManager.GetString("Menu_MultiAccount", resourceCulture);
            }
        }
        
        internal static string Forbidden_Command {
            get {
                return ResourceManager.GetString("Forbidden_Command", resourceCulture);
            }
        }
        
        internal static string TaskCommandDate_OutOfRange {
            get {
                return ResourceManager.GetString("TaskCommandDate_OutOfRange", resourceCulture);
            }
        }
        
        internal static string RatePhoto_NoMoreToRate_Subtitle {
            get {
                return ResourceManager.GetString("RatePhoto_NoMoreToRate_Subtitle", resourceCulture);
            }
        }
        
        internal static string RatePhoto_NoMoreToRate_Button {
            get {
                return ResourceManager.GetString("RatePhoto_NoMoreToRate_Button", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDisabled {
            get {
                return ResourceManager.GetString("ChangePasswordDisabled", resourceCulture);
            }
        }
        
        internal static string RejectedTaskSection {
            get {
                return ResourceManager.GetString("RejectedTaskSection", resourceCulture);
            }
        }
        
        internal static string TaskList_NoMore_Button {
            get {
                return ResourceManager.GetString("TaskList_NoMore_Button", resourceCulture);
            }
        }
        
        internal static string TaskList_NoMore_Subtitle {
            get {
                return ResourceManager.GetString("TaskList_NoMore_Subtitle", resourceCulture);
            }
        }
        
        internal static string TaskList_NoMore_Title {
            get {
                return ResourceManager.GetString("TaskList_NoMore_Title", resourceCulture);
            }
        }
        
        internal static string TaskList_SplitLocations_StartedInOtherLocation {
            get {
                return ResourceManager.GetString("TaskList_SplitLocations_StartedInOtherLocation", resourceCulture);
            }
        }
        
        internal static string TaskCommandNumber_OutOfRange {
            get {
                return ResourceManager.GetString("TaskCommandNumber_OutOfRange", resourceCulture);
            }
        }
        
        internal static string Operator_comment {
            get {
                return ResourceManager.GetString("Operator_comment", resourceCulture);
            }
        }
        
        internal static string TaskHero_OtherTasks {
            get {
                return ResourceManager.GetString("TaskHero_OtherTasks", resourceCulture);
            }
        }
        
        internal static string TaskHero_TodaysTasks {
            get {
                return ResourceManager.GetString("TaskHero_TodaysTasks", resourceCulture);
            }
        }
        
        internal static string Ean_AlreadyScanned {
            get {
                return ResourceManager.GetString("Ean_AlreadyScanned", resourceCulture);
            }
        }
        
        internal static string SelectLocation_LocationsHeader {
            get {
                return ResourceManager.GetString("SelectLocation_LocationsHeader", resourceCulture);
            }
        }
        
        internal static string SelectLocation_Navigate {
            get {
                return ResourceManager.GetString("SelectLocation_Navigate", resourceCulture);
            }
        }
        
        internal static string Locations_In_Task {
            get {
                return ResourceManager.GetString("Locations_In_Task", resourceCulture);
            }
        }
        
        internal static string CommandGroup_Title {
            get {
                return ResourceManager.GetString("CommandGroup_Title", resourceCulture);
            }
        }
        
        internal static string ItemsList_ScannedAlready_Override {
            get {
                return ResourceManager.GetString("ItemsList_ScannedAlready_Override", resourceCulture);
            }
        }
        
        internal static string ItemsList_ScannedAlready_Title {
            get {
                return ResourceManager.GetString("ItemsList_ScannedAlready_Title", resourceCulture);
            }
        }
        
        internal static string ProfileSettings_PeselButton {
            get {
                return ResourceManager.GetString("ProfileSettings_PeselButton", resourceCulture);
            }
        }
        
        internal static string Profile_InvalidPesel {
            get {
                return ResourceManager.GetString("Profile_InvalidPesel", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_CancelReservation {
            get {
                return ResourceManager.GetString("TaskInfoButton_CancelReservation", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_Reserve {
            get {
                return ResourceManager.GetString("TaskInfoButton_Reserve", resourceCulture);
            }
        }
        
        internal static string TaskInfo_CancelReservationPopupTitle {
            get {
                return ResourceManager.GetString("TaskInfo_CancelReservationPopupTitle", resourceCulture);
            }
        }
        
        internal static string Dialog_Audio_RecordAgain {
            get {
                return ResourceManager.GetString("Dialog_Audio_RecordAgain", resourceCulture);
            }
        }
        
        internal static string Pesel_Incorrect {
            get {
                return ResourceManager.GetString("Pesel_Incorrect", resourceCulture);
            }
        }
        
        internal static string Message_Success {
            get {
                return ResourceManager.GetString("Message_Success", resourceCulture);
            }
        }
        
        internal static string Login_Inactive_User {
            get {
                return ResourceManager.GetString("Login_Inactive_User", resourceCulture);
            }
        }
        
        internal static string Vacation_Subtitle {
            get {
                return ResourceManager.GetString("Vacation_Subtitle", resourceCulture);
            }
        }
        
        internal static string Vacation_Title {
            get {
                return ResourceManager.GetString("Vacation_Title", resourceCulture);
            }
        }
        
        internal static string CheckInternetConnection {
            get {
                return ResourceManager.GetString("CheckInternetConnection", resourceCulture);
            }
        }
        
        internal static string InternetConnectionError {
            get {
                return ResourceManager.GetString("InternetConnectionError", resourceCulture);
            }
        }
        
        internal static string FinishedTask {
            get {
                return ResourceManager.GetString("FinishedTask", resourceCulture);
            }
        }
        
        internal static string FinishedTaskMessage {
            get {
                return ResourceManager.GetString("FinishedTaskMessage", resourceCulture);
            }
        }
        
        internal static string TaskInfoButton_SendAndFinish {
            get {
                return ResourceManager.GetString("TaskInfoButton_SendAndFinish", resourceCulture);
            }
        }
        
        internal static string ItemsList_ScanEAN {
            get {
                return ResourceManager.GetString("ItemsList_ScanEAN", resourceCulture);
            }
        }
        
        internal static string NotRequired_NotUploaded_Message {
            get {
                return ResourceManager.GetString("NotRequired_NotUploaded_Message", resourceCulture);
            }
        }
        
        internal static string NotRequired_NotUploaded_Title {
            get {
                return ResourceManager.GetString("NotRequired_NotUploaded_Title", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_487 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_487", resourceCulture);
            }
        }
        
        internal static string CommandExternalLink_Click {
            get {
                return ResourceManager.GetString("CommandExternalLink_Click", resourceCulture);
            }
        }
        
        internal static string Corona_Next {
            get {
                return ResourceManager.GetString("Corona_Next", resourceCulture);
            }
        }
        
        internal static string Corona_ReadAndAccept {
            get {
                return ResourceManager.GetString("Corona_ReadAndAccept", resourceCulture);
            }
        }
        
        internal static string Corona_Rules {
            get {
                return ResourceManager.GetString("Corona_Rules", resourceCulture);
            }
        }
        
        internal static string Corona_RulesText {
            get {
                return ResourceManager.GetString("Corona_RulesText", resourceCulture);
            }
        }
        
        internal static string Corona_Step1 {
            get {
                return ResourceManager.GetString("Corona_Step1", resourceCulture);
            }
        }
        
        internal static string Corona_Step2 {
            get {
                return ResourceManager.GetString("Corona_Step2", resourceCulture);
            }
        }
        
        internal static string Corona_Step3 {
            get {
                return ResourceManager.GetString("Corona_Step3", resourceCulture);
            }
        }
        
        internal static string Corona_Step4 {
            get {
                return ResourceManager.GetString("Corona_Step4", resourceCulture);
            }
        }
        
        internal static string Corona_Step5 {
            get {
                return ResourceManager.GetString("Corona_Step5", resourceCulture);
            }
        }
        
        internal static string Corona_LoginTitle {
            get {
                return ResourceManager.GetString("Corona_LoginTitle", resourceCulture);
            }
        }
        
        internal static string Corona_LoginDescription {
            get {
                return ResourceManager.GetString("Corona_LoginDescription", resourceCulture);
            }
        }
        
        internal static string Corona_Prefix {
            get {
                return ResourceManager.GetString("Corona_Prefix", resourceCulture);
            }
        }
        
        internal static string Corona_CodeTitle {
            get {
                return ResourceManager.GetString("Corona_CodeTitle", resourceCulture);
            }
        }
        
        internal static string Corona_Resend {
            get {
                return ResourceManager.GetString("Corona_Resend", resourceCulture);
            }
        }
        
        internal static string Corona_NoDataInSystem {
            get {
                return ResourceManager.GetString("Corona_NoDataInSystem", resourceCulture);
            }
        }
        
        internal static string Corona_MessagesSection {
            get {
                return ResourceManager.GetString("Corona_MessagesSection", resourceCulture);
            }
        }
        
        internal static string Corona_LocationPermissions {
            get {
                return ResourceManager.GetString("Corona_LocationPermissions", resourceCulture);
            }
        }
        
        internal static string Corona_NoMoreTasksTitle {
            get {
                return ResourceManager.GetString("Corona_NoMoreTasksTitle", resourceCulture);
            }
        }
        
        internal static string Corona_NoMoreTaskse {
            get {
                return ResourceManager.GetString("Corona_NoMoreTaskse", resourceCulture);
            }
        }
        
        internal static string Corona_Address {
            get {
                return ResourceManager.GetString("Corona_Address", resourceCulture);
            }
        }
        
        internal static string Corona_MapSwitchText {
            get {
                return ResourceManager.GetString("Corona_MapSwitchText", resourceCulture);
            }
        }
        
        internal static string Corona_ReadError {
            get {
                return ResourceManager.GetString("Corona_ReadError", resourceCulture);
            }
        }
        
        internal static string Corona_PinDenied {
            get {
                return ResourceManager.GetString("Corona_PinDenied", resourceCulture);
            }
        }
        
        internal static string CApp_WrongPesel {
            get {
                return ResourceManager.GetString("CApp_WrongPesel", resourceCulture);
            }
        }
        
        internal static string Corona_NoTasksDesc1 {
            get {
                return ResourceManager.GetString("Corona_NoTasksDesc1", resourceCulture);
            }
        }
        
        internal static string Corona_NoTasksDesc2 {
            get {
                return ResourceManager.GetString("Corona_NoTasksDesc2", resourceCulture);
            }
        }
        
        internal static string Corona_NoTasksTitle {
            get {
                return ResourceManager.GetString("Corona_NoTasksTitle", resourceCulture);
            }
        }
        
        internal static string Corona_VersionCheck_Later {
            get {
                return ResourceManager.GetString("Corona_VersionCheck_Later", resourceCulture);
            }
        }
        
        internal static string Corona_Attention {
            get {
                return ResourceManager.GetString("Corona_Attention", resourceCulture);
            }
        }
        
        internal static string Corona_Buttons_Call {
            get {
                return ResourceManager.GetString("Corona_Buttons_Call", resourceCulture);
            }
        }
        
        internal static string Corona_Buttons_List {
            get {
                return ResourceManager.GetString("Corona_Buttons_List", resourceCulture);
            }
        }
        
        internal static string Corona_Buttons_Map {
            get {
                return ResourceManager.GetString("Corona_Buttons_Map", resourceCulture);
            }
        }
        
        internal static string Corona_Send {
            get {
                return ResourceManager.GetString("Corona_Send", resourceCulture);
            }
        }
        
        internal static string Corona_Allow_Camera_No {
            get {
                return ResourceManager.GetString("Corona_Allow_Camera_No", resourceCulture);
            }
        }
        
        internal static string Corona_Allow_Camera_Ok {
            get {
                return ResourceManager.GetString("Corona_Allow_Camera_Ok", resourceCulture);
            }
        }
        
        internal static string Corona_Allow_Camera_Prompt {
            get {
                return ResourceManager.GetString("Corona_Allow_Camera_Prompt", resourceCulture);
            }
        }
        
        internal static string Corona_InternetConnectionError_Message {
            get {
                return ResourceManager.GetString("Corona_InternetConnectionError_Message", resourceCulture);
            }
        }
        
        internal static string Corona_InternetConnectionError_Section_Message1 {
            get {
                return ResourceManager.GetString("Corona_InternetConnectionError_Section_Message1", resourceCulture);
            }
        }
        
        internal static string Corona_InternetConnectionError_Section_Message2 {
            get {
                return ResourceManager.GetString("Corona_InternetConnectionError_Section_Message2", resourceCulture);
            }
        }
        
        internal static string Corona_InternetConnectionError_Section_Title {
            get {
                return ResourceManager.GetString("Corona_InternetConnectionError_Section_Title", resourceCulture);
            }
        }
        
        internal static string Corona_InternetConnectionError_Title {
            get {
                return ResourceManager.GetString("Corona_InternetConnectionError_Title", resourceCulture);
            }
        }
        
        internal static string Corona_NoGPS_Title {
            get {
                return ResourceManager.GetString("Corona_NoGPS_Title", resourceCulture);
            }
        }
        
        internal static string Task_ErrorCode_489 {
            get {
                return ResourceManager.GetString("Task_ErrorCode_489", resourceCulture);
            }
        }
        
        internal static string Corona_More {
            get {
                return ResourceManager.GetString("Corona_More", resourceCulture);
            }
        }
        
        internal static string Corona_NotificationsSetting {
            get {
                return ResourceManager.GetString("Corona_NotificationsSetting", resourceCulture);
            }
        }
        
        internal static string Corona_Notifications_Notifications_Description {
            get {
                return ResourceManager.GetString("Corona_Notifications_Notifications_Description", resourceCulture);
            }
        }
        
        internal static string Corona_Notifications_Notifications_Title {
            get {
                return ResourceManager.GetString("Corona_Notifications_Notifications_Title", resourceCulture);
            }
        }
        
        internal static string Corona_Notifications_Sms_Description {
            get {
                return ResourceManager.GetString("Corona_Notifications_Sms_Description", resourceCulture);
            }
        }
        
        internal static string Corona_Notifications_Sms_Title {
            get {
                return ResourceManager.GetString("Corona_Notifications_Sms_Title", resourceCulture);
            }
        }
        
        internal static string Corona_Notifications_Title {
            get {
                return ResourceManager.GetString("Corona_Notifications_Title", resourceCulture);
            }
        }
        
        internal static string Corona_See_Map {
            get {
                return ResourceManager.GetString("Corona_See_Map", resourceCulture);
            }
        }
        
        internal static string Corona_Push_Allow {
            get {
                return ResourceManager.GetString("Corona_Push_Allow", resourceCulture);
            }
        }
        
        internal static string Message_PostError {
            get {
                return ResourceManager.GetString("Message_PostError", resourceCulture);
            }
        }
        
        internal static string Message_WrongAnswer {
            get {
                return ResourceManager.GetString("Message_WrongAnswer", resourceCulture);
            }
        }
        
        internal static string Corona_LanguageSetting {
            get {
                return ResourceManager.GetString("Corona_LanguageSetting", resourceCulture);
            }
        }
        
        internal static string Corona_LastDayOfQuarantine {
            get {
                return ResourceManager.GetString("Corona_LastDayOfQuarantine", resourceCulture);
            }
        }
        
        internal static string Corona_Notifications_Highlight_Part {
            get {
                return ResourceManager.GetString("Corona_Notifications_Highlight_Part", resourceCulture);
            }
        }
    }
}
