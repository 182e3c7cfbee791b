/*
 * Carries the install flag that the update dialog hands back to its caller.
 */
namespace InfoMaterna_Edu
{
	public class AggiornamentoViewResult
	{
		public bool installOk;

		public AggiornamentoViewResult()
		{
		}
	}
}
