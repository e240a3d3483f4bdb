using VALBEZA.ERP.SmsSender.Base;

namespace VALBEZA.ERP.SmsSender
{
    public partial class HostIran : IAccount
    {
    }
}
