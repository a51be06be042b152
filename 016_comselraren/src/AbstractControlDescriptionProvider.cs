/*
 * Wraps the type description provider already registered for TAbstract and substitutes TBase only
 * where TAbstract itself is asked for, as the reflection type and as the type to create. Every
 * other type passes to the wrapped provider unchanged.
 */
using System;
using System.ComponentModel;

namespace com.selraren
{
    /// <summary>
    /// Lets the forms designer open forms derived from the abstract TAbstract by describing it as
    /// TBase.
    /// </summary>
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        /// <summary>
        /// With the existing provider as parent, the type keeps its answers for everything the two
        /// overrides do not redirect.
        /// </summary>
        public AbstractControlDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            return objectType == typeof(TAbstract) ? typeof(TBase) : base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            if (objectType == typeof(TAbstract))
            {
                objectType = typeof(TBase);
            }
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
