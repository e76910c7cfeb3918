using System;
using System.Windows.Controls;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using TALMETEC.View.Popups;

namespace WELVIRIO.Helpers
{
    public static class Converters
    {
        /// <summary>
        /// Show does not block, so the caller carries on while the popup is open.
        /// </summary>
        public static void showMessage(String message)
        {
            DataUpdateMessagePopupWindow window = new DataUpdateMessagePopupWindow(message);
            window.Show();
            
        }

        /// <summary>
        /// check whether the passed model is a planting model or not
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Boolean tryParsePlantingModel(object obj)
        {
            // A failed cast returns false instead of throwing, so callers can test the type
            // without their own try.
            try
            {
                var model = (SupplierPlantingDataVM)obj;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region type cnverters

        /// <summary>
        /// returns a double value of a text box, provided it is been parsed
        /// </summary>
        /// <param name="textBox"></param>
        /// <returns></returns>
        public static Double getDoubleValue(this TextBox textBox)
        {
            // Empty, non-numeric or out-of-range text returns 0, the same as a real zero. Parsing
            // follows the current culture, so the decimal separator depends on the machine.
            try
            {
                return double.Parse(textBox.Text);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// returns a double value of object, provided it is been parsed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Double getDoubleValue(this object obj)
        {
            // A null obj also returns 0, because ToString on null throws inside the try.
            try
            {
                return double.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// returns a decimal value of object, provided it is been parsed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Decimal getDecimalValue(object obj)
        {
            // Null or unparseable input returns 0, the same as a stored zero.
            try
            {
                return decimal.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// returns a int value of object, provided it is been parsed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Int32 getIntValue(this object obj)
        {
            // Text with a fraction, e.g. "2.5", or outside the Int32 range returns 0 rather than a
            // rounded value.
            try
            {
                return Int32.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// returns a string value of object, provided it is been parsed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static String getStringValue(object obj)
        {
            // A null obj, or a ToString that throws, gives "-" instead of an exception.
            try
            {
                return obj.ToString();
            }
            catch (Exception)
            {
                return "-";
            }
        }
        #endregion
    }
}
