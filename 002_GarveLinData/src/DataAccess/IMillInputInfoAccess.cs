/*
 * Contract with a single call that updates info values from a MillInputInfoModel.
 */
using GarveLin.Data.DataModel;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputInfoAccess
    {
        void UpdateInfoValue(MillInputInfoModel millInputInfoModel);
    }
}
