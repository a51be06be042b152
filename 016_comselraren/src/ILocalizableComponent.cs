/*
 * Contract for a component model component that can localize itself on request.
 */
using System.ComponentModel;

namespace com.selraren
{
    public interface ILocalizableComponent : IComponent
    {
        void LocalizeComponent();
    }
}
