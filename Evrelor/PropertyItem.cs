using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Evrelor
{
    /// <summary>
    /// a named setting whose value is reached as an object
    /// </summary>
    public abstract class PropertyItem
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public bool Readonly { get; set; }

        /// <summary>
        /// gets whether ResetValue may be called
        /// </summary>
        public virtual bool CanReset { get { return true; } }

        /// <summary>
        /// gets or sets the item's value in object form.
        /// </summary>
        public object Value
        {
            get { return getValue(); }
            set { setValue(value); }
        }

        protected abstract object getValue();
        protected abstract void setValue(object value);

        public abstract Type ItemType { get; }

        public abstract void ResetValue();
    }

    /// <summary>
    /// a generic property item
    /// </summary>
    public class PropertyItem<T> : PropertyItem
    {
        /// <summary>
        /// Captured once; ItemType reports T even when Value holds a derived type.
        /// </summary>
        Type itemType;

        public PropertyItem()
            : base()
        {
            itemType = typeof(T);
        }

        /// <summary>
        /// gets the item's value in object form.
        /// </summary>     
        protected override object getValue() { return Value; }

        /// <summary>
        /// gets or sets the item's current value
        /// </summary>
        public T Value { get; set; }
        /// <summary>
        /// gets or sets the item's default value
        /// </summary>

        public T DefaultValue { get; set; }

        /// <summary>
        /// gets the item's Type
        /// </summary>
        public override Type ItemType { get { return itemType; } }

        /// <summary>
        /// given an object of the appropriate Type, this method will set the item's value.
        /// </summary>
        /// <param name="value">Value to set.</param>
        protected override void setValue(object value)
        {
            // Values that are not a T are rejected, and so is null, since null is never "is T".
            if (!(value is T))
            {
                throw new ArgumentException("Specified value was not a valid object.");
            }

            Value = (T)value;
        }

        public override void ResetValue()
        {
            // Assigns DefaultValue, which for a reference T shares the same instance.
            Value = DefaultValue;
        }

    }

    /// <summary>
    /// provides a PropertyDescriptor interface for a PropertyItem.
    /// </summary>
    public class PropertyItemDescriptor : PropertyDescriptor
    {
        PropertyItem item;

        /// <summary>
        /// gets the item wrapped by this PropertyItemDescriptor.
        /// </summary>
        public PropertyItem Item { get { return item; } }



        /// <summary>
        /// Every member forwards to the wrapped item and ignores the component argument.
        /// </summary>
        public PropertyItemDescriptor(PropertyItem i, Attribute[] atts) : base(i.Name, atts) { item = i; }

        public override bool CanResetValue(object component) { return item.CanReset; }


        /// <summary>
        /// Reports the item type rather than an owning class, since no component owns the value.
        /// </summary>
        public override Type ComponentType { get { return item.ItemType; } }

        public override object GetValue(object component) { return item.Value; }

        public override bool IsReadOnly { get { return item.Readonly; } }

        public override Type PropertyType { get { return item.ItemType; } }

        public override void ResetValue(object component) { item.ResetValue(); }

        public override void SetValue(object component, object value) { item.Value = value; }

        /// <summary>
        /// Always false, so the value is never reported as differing from its default.
        /// </summary>
        public override bool ShouldSerializeValue(object component) { return false; }

        public override TypeConverter Converter
        {
            get
            {
                // List items get a drop-down limited to the item's current value list; every other
                // item uses the standard converter for its type.
                if (item is ListPropertyItem)
                {
                    return ListItemConverter.Instance;
                }
                else
                {
                    return base.Converter;
                }
            }
        }
    }

    class ListItemConverter : StringConverter
    {
        public static ListItemConverter Instance = new ListItemConverter();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Exclusive: the user can pick only from the list, not type other text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only reached through the descriptor's Converter for a ListPropertyItem, so both
            // casts hold there.
            PropertyItemDescriptor p = ((PropertyItemDescriptor)context.PropertyDescriptor);
            ListPropertyItem ListProp = ((ListPropertyItem)p.Item);

            var items = ListProp.ValueListInUse;
            string[] items2 = new string[items.Count];
            // The value list must hold strings for this copy to succeed.
            items.CopyTo(items2, 0);
            return new TypeConverter.StandardValuesCollection((ICollection)items2);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(System.String) ? true : false;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(System.String) ? true : false;
        }
    }
}
