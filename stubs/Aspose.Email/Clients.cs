// Stands in for Aspose.Email.Clients (connection security choice of the mail clients).
namespace Aspose.Email.Clients
{
    public enum SecurityOptions { Auto }
}
