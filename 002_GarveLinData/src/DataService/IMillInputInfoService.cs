/*
 * Declares one write: updating mill info from a MillInputInfoModel.
 */
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputInfoService
    {
        void UpdateInfoValue(MillInputInfoModel millInputInfoModel);
    }
}
