/*
 * Static helpers for WPF forms. Two of them restyle a TextBlock or Label passed as dynamic: one
 * marks it required with a bold "* " prefix, and the other greys it out. The third formats a
 * numeric string for display. Controls of any other type are left unchanged by the label helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Data.SqlClient;

namespace QuaneVia
{
    public class Methods
    {
        /// <summary>
        /// Every asterisk is removed before the prefix is added, so repeated calls never stack
        /// markers: "* Nome" becomes "Nome" and then "* Nome" again. Asterisks elsewhere in the
        /// text are removed too.
        /// </summary>
        public static void setCampoObrigatorio(Boolean obrigatorio, dynamic obj)
        {
            if (obj is System.Windows.Controls.TextBlock)
            {
                if (obrigatorio == true)
                {
                    obj.FontWeight = FontWeights.Bold;
                    obj.Text = obj.Text.Replace("*", "").Trim();
                    obj.Text = "* " + obj.Text;
                }
                else
                {
                    obj.FontWeight = FontWeights.Normal;
                    obj.Text = obj.Text.Replace("*", "").Trim();
                }
            }
            else if (obj is System.Windows.Controls.Label)
            {
                if (obrigatorio == true)
                {
                    obj.FontWeight = FontWeights.Bold;
                    // Content is bound at runtime, so Replace works only while the label holds a
                    // string.
                    obj.Content = obj.Content.Replace("*", "").Trim();
                    obj.Content = "* " + obj.Content;
                }
                else
                {
                    obj.FontWeight = FontWeights.Normal;
                    obj.Content = obj.Content.Replace("*", "").Trim();
                }
            }
        }
        /// <summary>
        /// Only a Label also has IsEnabled toggled; a TextBlock just changes colour.
        /// </summary>
        public static void setLabelState(Boolean enabled, dynamic obj)
        {
            if (obj is System.Windows.Controls.TextBlock)
            {
                if (enabled == true)
                {
                    obj.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    obj.Foreground = new SolidColorBrush(System.Windows.Media.Colors.LightGray);
                }
            }
            else if (obj is System.Windows.Controls.Label)
            {
                if (enabled == true)
                {
                    obj.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                    obj.IsEnabled = true;
                }
                else
                {
                    obj.Foreground = new SolidColorBrush(System.Windows.Media.Colors.LightGray);
                    obj.IsEnabled = false;
                };
            };
        }
        
        public static string SetNumericToDisplay(string atualval, int decimais)
        {
            try
            {
                // Null or empty input is displayed as zero.
                if (atualval == null || atualval == "") atualval = "0,0000";

                // Without a comma, dots become commas so Convert.ToDecimal, which parses with the
                // current culture, reads a comma as the decimal separator; "1.5" becomes "1,5". A
                // value that has a comma, such as "1.234,50", keeps its dots as thousands
                // separators.
                if (!atualval.Contains(",")) atualval = atualval.Replace(".", ",");
                // With decimais 2 the mask is "{0:N2}", which rounds to two places and adds group
                // separators in the current culture.
                var mask = "{0:N" + decimais + "}";
                var display = string.Format(mask, Convert.ToDecimal(atualval));
                return display;
            }
            catch (Exception)
            {

                // Any parse or format failure yields null instead of an exception, so callers must
                // handle null.
                return null;
            }
        }
    }
}
