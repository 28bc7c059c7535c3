/*
 * Empty generic class whose only member is a parameterless constructor.
 */
namespace StarterView
{
    class BindingListView<T>
    {
        public BindingListView()
        {
        }
    }

}
