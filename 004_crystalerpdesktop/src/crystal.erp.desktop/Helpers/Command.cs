/*
 * A minimal ICommand that runs a delegate and can always execute; CanExecuteChanged is never
 * raised, since its add and remove do nothing.
 */
using System.Windows.Input;

namespace crystal.erp.desktop.Helpers
{
  public class Command : ICommand
  {
    private readonly Action<object> _execute;

    public Command(Action execute) : this(_ => execute())
    {
    }

    public Command(Action<object> execute)
    {
      _execute = execute;
    }

    public event EventHandler CanExecuteChanged
    {
      add { }
      remove { }
    }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => _execute(parameter);
  }

  public class Command<T> : Command
  {
    /// <summary>
    /// A parameter not of type T is passed on as default(T), e.g. null for a string.
    /// </summary>
    public Command(Action<T> execute) : base(parameter => execute(parameter is T value ? value : default))
    {
    }
  }
}
