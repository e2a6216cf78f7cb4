namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands
{
	/// <summary>
	/// Interface for commands.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// Gets a value indicating whether the command is currently able to execute.
		///
		/// If this property returns true, triggering execute will call the
		/// <see cref="Execute"/> method on the command.
		/// </summary>
		bool CanExecute { get; }

		/// <summary>
		/// Executes the command.
		/// </summary>
		void Execute();
	}
}
