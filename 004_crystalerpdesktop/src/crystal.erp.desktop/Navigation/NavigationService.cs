/*
 * Keeps a stack of view model objects in a list owned by the service, while the store performs
 * pushes and pops and raises events after each one so listeners can react. Push and Pop go through
 * the store; Clear and Remove change the list directly and raise no event.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace crystal.erp.desktop.Navigation
{
    public class NavigationService : INavigationService
    {
        private readonly NavigationStore _navigationStore;

        public List<object> NavigationStack { get; private set; } = new List<object>();

        public NavigationService(NavigationStore navigationStore)
        {
            _navigationStore = navigationStore;
        }

        /// <summary>
        /// Returns the live list itself, so later pushes and pops show through it.
        /// </summary>
        public IEnumerable<object> GetNavigationStack() => NavigationStack;
        public void Pop()
        {
            _navigationStore.PopNavigation(this);
        }

        /// <summary>
        /// The check scans the whole stack, not only the top, so pushing a type already present
        /// anywhere is ignored without an event.
        /// </summary>
        public void Push(object viewModel)
        {
            // Prevent duplicate navigation of the same type
            if (NavigationStack.FirstOrDefault(x => x.GetType() == viewModel.GetType()) != null)
            {
                return;
            }
            _navigationStore.PushNavigation(this, viewModel);
        }

        public void Clear()
        {
            NavigationStack.Clear();
        }

        public void Remove(Type type)
        {
            // Matches exact runtime type only, so subclasses are not removed; only the first match
            // goes.
            var viewModel = NavigationStack.FirstOrDefault(x => x.GetType() == type);
            if (viewModel != null)
            {
                NavigationStack.Remove(viewModel);
            }
        }
    }

    public class NavigationStore
    {
        public event Action NavigationPushed;
        public event Action NavigationPopped;

        public void PopNavigation(NavigationService navigationService)
        {
            // Keeps the bottom entry: with a count of 1, nothing is removed and no event fires.
            if (navigationService.NavigationStack.Count > 1)
            {
                navigationService.NavigationStack.RemoveAt(navigationService.NavigationStack.Count - 1);
                NavigationPopped?.Invoke();
            }
        }

        public void PushNavigation(NavigationService navigationService, object viewModel)
        {
            navigationService.NavigationStack.Add(viewModel);
            NavigationPushed?.Invoke();
        }
    }
}
