/*
 * Holds one process-wide SMS sender service built on a new repository. Init must run first,
 * because until then the property returns null, and each later Init call replaces the service.
 */
using VALBEZA.ERP.SmsSender.Repository;
using VALBEZA.ERP.SmsSender.Service;

namespace VALBEZA.ERP.SmsSender {
    public class ServiceLocator {
        private static SmsSenderService _smsSenderService;
        public static SmsSenderService SmsSenderService { get => _smsSenderService; }

        public static void Init() {
            SmsSenderRepository smsSenderRepository = new SmsSenderRepository();
            _smsSenderService = new SmsSenderService(smsSenderRepository);
        }
    }
}
