// Stand-in for System.DirectoryServices.AccountManagement (not in Mono): a sign-in directory that knows
// no e-mail address for the current user.
namespace System.DirectoryServices.AccountManagement
{
    public class UserPrincipal
    {
        public static UserPrincipal Current { get; } = new UserPrincipal();

        public string EmailAddress { get; set; }
    }
}
