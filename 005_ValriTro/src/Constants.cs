/*
 * Collects the updater's fixed strings and separator characters: file suffixes, dialog titles, and
 * the progress, question and error texts that the update form and its message boxes display.
 */
namespace ValriTro
{
    class Constants
    {
        #region const
        /// <summary>
        /// Suffix added to a local file's name when it is renamed to a backup before its
        /// replacement is downloaded, and removed again when backups are restored.
        /// </summary>
        public const string c_BakExt = "_bak";
        public const string c_ExeExt = ".exe";
        public const string c_Exit = "Изход";
        public const string c_Error = "Грешка";
        public const char c_FolderSeparator = '\\';
        public const char c_URLSeparator = '/';
        //Upadate form messages
        public const string c_DownloadingFile = "Изтегляне на файл:{0}/{1}";
        public const string inf_PrepDwnNewVer = "Подготовка за изтегляне на нова версия. Моля изчакайте...";
        public const string inf_StoppingProccess = "Спиране на процесите...";
        public const string inf_Connecting = "Установяване на връзска със сървъра...";
        public const string inf_CheckFreeSpace = "Проверка на наличното свободно пространство...";
        public const string inf_MakingListOfFiles = "Извличане на списък с новите файлове...";
        public const string inf_NewVerSuccess = "Новата версия бе успешно свалена!";
        public const string inf_SuccessAct = "Успешна актуализация";
        public const string que_ConfirmExit = "Сигурни ли сте, че искате да прекратите обновяването?";
        public const string err_ErrorAcc = "Възникна грешка :(";
        public const string err_DnlUpdate = "Възникна грешка по време на обновяването!";
        public const string err_BadParams = "Некоректни параметри";
        public const string err_LowFreeSpace = "Няма достатъчно свободно дисково пространство!";
        #endregion
    }
}
