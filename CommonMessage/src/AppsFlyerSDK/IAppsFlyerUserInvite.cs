/*
 * Callbacks that receive a generated invite link, an invite-link error or an open-store link.
 */
namespace AppsFlyerSDK
{
    public interface IAppsFlyerUserInvite
    {
        void onInviteLinkGenerated(string link);
        void onInviteLinkGeneratedFailure(string error);
        void onOpenStoreLinkGenerated(string link);
    }
}
