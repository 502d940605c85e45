/*
 * Contract a page implements so callers can drive its entry, exit, reload, messages and paging.
 */
namespace WpfWinRTSPlayer
{
    interface OCPageInterface
    {
        void ExitFromPage();
        void EnterInPage();
        void Reload(Bundle bundle);
        void OnMessage(Bundle bundle);
        int GetCurrentPage();
        void SetCurrentPage(int page);
        int GetElementForPage();
    }
}
