/*
 * An IPv4 entry control built on a four-field FlexFieldControl with dots between the fields. The
 * IPAddress property converts between the fields and an IPAddress through GetAddressBytes and
 * SetAddressBytes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using FlexFieldControlLib;
using com.selraren.NetConfigTool;
using com.selraren.NetConfigTool.Services;
using com.selraren.NetConfigTool.Domain.Services;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines an IP (v4) address control.
    /// </summary>
    internal class IPAddressControl : FlexFieldControl
    {
        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IPAddress IPAddress
        {
            // Builds the address from one byte per field; for example, fields 192, 168, 0 and 1
            // give 192.168.0.1.
            get { return new IPAddress(this.GetAddressBytes()); }
            set 
            {
                // Clearing first means a null or IPv6 value leaves the control empty instead of
                // keeping the previous address.
                this.Clear();
                if (value == null || value.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return;
                }
                this.SetAddressBytes(value.GetAddressBytes()); 
            }
        }

        /// <summary>
        /// Gets the address bytes.
        /// </summary>
        /// <returns>the array with bytes</returns>
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[this.FieldCount];
            for (int i = 0; i < this.FieldCount; i++)
            {
                bytes[i] = (byte)this.GetValue(i);
            }
            return bytes;
        }

        /// <summary>
        /// Sets the address bytes.
        /// </summary>
        /// <param name="bytes">the bytes to be set</param>
        public void SetAddressBytes(byte[] bytes)
        {
            this.Clear();
            if (bytes == null)
            {
                return;
            }
            // Copies at most FieldCount bytes. A 16-byte array fills only four fields, and a
            // shorter array leaves the remaining fields cleared.
            for (int i = 0, m = Math.Min(this.FieldCount, bytes.Length); i < m; i++)
            {
                // Invariant culture writes each byte as plain decimal digits.
                this.SetFieldText(i, bytes[i].ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public IPAddressControl()
            : base()
        {
            this.FieldCount = 4;
            this.SetSeparatorText(".");
            // Separators 0 and FieldCount lie outside the fields, so blanking them leaves dots
            // only between fields.
            this.SetSeparatorText(0, string.Empty); 
            this.SetSeparatorText(this.FieldCount, string.Empty); 
            this.SetRange(0, 255);
            // A period key on either the main keyboard or the keypad moves focus on to the next
            // field.
            KeyEventArgs entryKeyArgs = new KeyEventArgs(Keys.OemPeriod);
            this.AddCedeFocusKey(entryKeyArgs);
            entryKeyArgs = new KeyEventArgs(Keys.Decimal);
            this.AddCedeFocusKey(entryKeyArgs);
            this.Size = this.MinimumSize;
        }
    }
}
