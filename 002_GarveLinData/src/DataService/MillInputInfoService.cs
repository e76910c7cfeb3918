/*
 * Sends info updates for a mill input to a MillInputInfoAccess created in the constructor; it has
 * no read methods and adds no checks of its own.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputInfoService : IMillInputInfoService
    {
        private IMillInputInfoAccess millInputInfoAccess;

        public MillInputInfoService()
        {
            millInputInfoAccess = new MillInputInfoAccess();
        }

        public void UpdateInfoValue(MillInputInfoModel millInputInfoModel)
        {
            millInputInfoAccess.UpdateInfoValue(millInputInfoModel);
        }
    }
}
