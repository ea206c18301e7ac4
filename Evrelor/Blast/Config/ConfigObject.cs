/*
 * Shows a list of setting items in a property grid through a custom type descriptor. Each item
 * becomes a property descriptor carrying its category and description, and this object is given as
 * the owner of every property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evrelor;
using Evrelor.Blast.Config;

namespace Blast
{
    /// <summary>
    /// The editor's settings: one grid size for each editing mode. It shows its items to a
    /// property grid as properties.
    /// </summary>
    class ConfigObject : CustomTypeDescriptor
    {
        List<PropertyItem> items = new List<PropertyItem>();

        public ConfigObject()
        {
            // One grid setting is made for each value of the Grid enumeration, in the order
            // Enum.GetValues returns them.
            foreach (BlastGridProperty.Grid grid in Enum.GetValues(typeof(BlastGridProperty.Grid)))
                items.Add(new BlastGridProperty(grid));
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// Returns every item whatever attributes are passed in.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var result = new PropertyDescriptorCollection(null);
            foreach (var item in items)
            {
                result.Add(new PropertyItemDescriptor(item, new Attribute[] {
                    new CategoryAttribute(item.Category),
                    new DescriptionAttribute(item.Description)
                }));
            }
            return result;
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }
}
