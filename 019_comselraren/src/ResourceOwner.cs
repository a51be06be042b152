/*
 * Detects when a resource value, such as a directory, CDR file or mail address, is already claimed
 * by a different owner, and reports this to the user on a message sheet. Each owner pairs an
 * OwnerType with the value it holds. Subclasses add identifying fields, such as a name, device or
 * rule number, and narrow OwnerEquals so that two owners are the same only when their kind and
 * those fields agree. CheckUsed scans existing owners for one that is not the asking owner but
 * holds the same value. CheckUsedAndShowMessage wraps it, chooses a message by resource type and
 * by whether the found owner has a description, and returns false once a conflict is shown.
 */
using com.selraren;
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public class ResourceOwner
    {

        /// <summary>
        /// Every OwnerEquals compares this kind first, so owners of different kinds never count as
        /// the same owner.
        /// </summary>
        protected enum OwnerType { Common, DeviceSpecificStorageLocation, DeviceSpecificCDRSource, PreFilterRule, CollectorStorageLocation, DefaultStorageLocation, AdminMailAddress, SenderMailAddress, CurrentSetting };

        public enum ResourceType { Directory, CDRFile, MailAddress };

        private OwnerType ownerType;

        private readonly string value;

        /// <summary>
        /// Always builds an owner of kind Common from the value. The base OwnerEquals compares only
        /// kinds, so such an owner equals any other Common-kind owner.
        /// </summary>
        public ResourceOwner(string owner, string value)
        {
            this.ownerType = OwnerType.Common;
            this.value = value;
        }

        protected ResourceOwner(OwnerType ownerType, string value)
        {
            this.ownerType = ownerType;
            this.value = value;
        }

        /// <summary>
        /// A null description selects the shorter "already in use" messages, which do not name the
        /// other owner.
        /// </summary>
        public virtual string OwnerDescription => null;

        public virtual bool OwnerEquals(ResourceOwner resourceOwner)
        {
            return ownerType == resourceOwner.ownerType;
        }

        /// <summary>
        /// Compares by string.Equals, which is ordinal. Two nulls are equal, but null against a
        /// non-null value is not.
        /// </summary>
        public bool ValueEquals(string value)
        {
            bool result = false;
            if (this.value != null && value != null)
            {
                if (this.value.Equals(value))
                {
                    result = true;
                }
            }
            else if (this.value == value)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns the first owner, in array order, that the asking owner's OwnerEquals rejects but
        /// that holds the same value. For example, a storage owner for device A asking about
        /// "D:\rec" finds one for device B holding "D:\rec" and returns it. A null array or null
        /// asking owner gives null, meaning no conflict.
        /// </summary>
        public static ResourceOwner CheckUsed(ResourceOwner[] usedResources, ResourceOwner resourceOwner, string value)
        {
            if (usedResources != null && resourceOwner != null)
            {
                foreach (var owner in usedResources)
                {
                    if (!resourceOwner.OwnerEquals(owner)
                        && owner.ValueEquals(value)
                        )
                    {
                        return owner;
                    }
                }

            }

            return null;
        }

        public static bool CheckUsedAndShowMessage(ResourceOwner[] usedResources, ResourceOwner resourceOwner, string value,
            ResourceOwner.ResourceType resourceType, Form form)
        {
            // Only the first conflicting owner is reported, even if several hold the value.
            var usedResourceOwner = ResourceOwner.CheckUsed(usedResources, resourceOwner, value);

            // Returns true when the value is free and false after a conflict message was shown.
            bool result = true;
            if (usedResourceOwner != null)
            {
                string ownerDescription = usedResourceOwner.OwnerDescription;
                if(!string.IsNullOrEmpty(ownerDescription))
                {
                    string templateTemplate;
                    switch (resourceType)
                    {
                        case ResourceOwner.ResourceType.Directory:
                            templateTemplate = L.SOf("The directory '{0}' is already used by");
                            break;
                        case ResourceOwner.ResourceType.CDRFile:
                            templateTemplate = L.SOf("The CDR file '{0}' is already used by");
                            break;
                        case ResourceOwner.ResourceType.MailAddress:
                            templateTemplate = L.SOf("The mail address '{0}' is already used by");
                            break;
                        default:
                            templateTemplate = L.SOf("The resource '{0}' is already used by");
                            break;
                    }
                    // The value fills {0}, and the owner's description goes on its own indented
                    // line after the colon.
                    MessageSheet.Show(form, string.Format(templateTemplate + ":\n\n   {1}", value, ownerDescription), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else 
                {
                    string template;
                    switch (resourceType)
                    {
                        case ResourceOwner.ResourceType.Directory:
                            template = L.SOf("The directory '{0}' is already in use.");
                            break;
                        case ResourceOwner.ResourceType.CDRFile:
                            template = L.SOf("The CDR file '{0}' is already in use.");
                            break;
                        case ResourceOwner.ResourceType.MailAddress:
                            template = L.SOf("The mail address '{0}' is already in use.");
                            break;
                        default:
                            template = L.SOf("The resource '{0}' is already in use.");
                            break;
                    }
                    MessageSheet.Show(form, string.Format(template, value), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                result = false;
            }

            return result;
        }

    }

    /// <summary>
    /// Common-kind owners are told apart by an owner name string.
    /// </summary>
    public class CommonOwner : ResourceOwner
    {
        private string owner;

        public CommonOwner(string owner, string resource) : base(OwnerType.Common, resource)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The cast below yields null for a plain base owner, which is then treated as an owner
        /// with no name.
        /// </summary>
        public override bool OwnerEquals(ResourceOwner resourceOwner)
        {
            bool result = false;
            if (base.OwnerEquals(resourceOwner))
            {
                var owner = resourceOwner as CommonOwner;

                // Two non-null names compare ordinally. If either is null, they match only when
                // both are null.
                if (this.owner != null && owner?.owner != null)
                {
                    if (this.owner.Equals(owner.owner))
                    {
                        result = true;
                    }
                }
                else if (this.owner == owner?.owner)
                {
                    result = true;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Owners of a device-specific storage location are the same only when their device strings
    /// match, so one device may reuse its own directory.
    /// </summary>
    public class DeviceSpecificStorageLocationOwner : ResourceOwner
    {
        private string device;

        public DeviceSpecificStorageLocationOwner(string device, string resource)
            : base(OwnerType.DeviceSpecificStorageLocation, resource)
        {
            this.device = device;
        }

        public override bool OwnerEquals(ResourceOwner resourceOwner)
        {
            bool result = false;
            if (base.OwnerEquals(resourceOwner))
            {
                var owner = resourceOwner as DeviceSpecificStorageLocationOwner;

                // Two non-null devices compare ordinally. If either is null, they match only when
                // both are null.
                if (device != null && owner.device != null)
                {
                    if (device.Equals(owner.device))
                    {
                        result = true;
                    }
                }
                else if (device == owner.device)
                {
                    result = true;
                }
            }

            return result;
        }

        public override string OwnerDescription
        {
            get
            {
                // Named by device so that the conflict message tells the user which device holds
                // the directory.
                return string.Format(L.SOf("device specific storage location for {0}"), device);
            }
        }
    }

    /// <summary>
    /// The same device-based matching as the storage owner, for a device's CDR source file.
    /// </summary>
    public class DeviceSpecificCDRSourceOwner : ResourceOwner
    {
        private string device;

        public DeviceSpecificCDRSourceOwner(string device, string resource)
            : base(OwnerType.DeviceSpecificCDRSource, resource)
        {
            this.device = device;
        }

        public override bool OwnerEquals(ResourceOwner resourceOwner)
        {
            bool result = false;
            if (base.OwnerEquals(resourceOwner))
            {
                var owner = resourceOwner as DeviceSpecificCDRSourceOwner;

                if (device != null && owner.device != null)
                {
                    if (device.Equals(owner.device))
                    {
                        result = true;
                    }
                }
                else if (device == owner.device)
                {
                    result = true;
                }
            }

            return result;
        }

        public override string OwnerDescription
        {
            get
            {
                // Used in the CDR file conflict message to name the device whose CDR file it is.
                return string.Format(L.SOf("device specific CDR file for {0}"), device);
            }
        }
    }

    /// <summary>
    /// A pre-filter rule owner is identified by device and rule number together.
    /// </summary>
    public class PreFilterRuleOwner : ResourceOwner
    {
        private string device;
        private int rule;

        public PreFilterRuleOwner(string device, int rule, string resource)
            : base(OwnerType.PreFilterRule, resource)
        {
            this.device = device;
            this.rule = rule;
        }

        public override bool OwnerEquals(ResourceOwner resourceOwner)
        {
            bool result = false;
            if (base.OwnerEquals(resourceOwner))
            {
                var owner = resourceOwner as PreFilterRuleOwner;

                // The rule numbers must match before devices are compared. For example, device "X"
                // rule 3 and device "X" rule 4 are different owners, so both cannot hold one
                // directory.
                if (rule == owner.rule)
                {
                    if (device != null && owner.device != null)
                    {
                        if (device.Equals(owner.device))
                        {
                            result = true;
                        }
                    }
                    else if (device == owner.device)
                    {
                        result = true;
                    }
                }
            }

            return result;

        }

        public override string OwnerDescription
        {
            get
            {
                // The rule number fills {0} and the device {1}, the reverse of the constructor's
                // order.
                return string.Format(L.SOf("pre-filter rule {0} for device {1}"), rule, device);
            }
        }
    }

}
