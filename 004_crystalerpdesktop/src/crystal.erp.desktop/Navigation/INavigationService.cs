/*
 * Declares stack-style navigation over view-model objects: push, pop, read the stack, clear it, or
 * remove entries by type.
 */
using System;
using System.Collections.Generic;

namespace crystal.erp.desktop.Navigation
{
    public interface INavigationService
    {
        void Push(object viewModel);

        void Pop();

        IEnumerable<object> GetNavigationStack();

        void Clear();

        void Remove(Type type);
    }
}
