/*
 * Sterling database definition named ItemDatabase with one Contact table keyed by the Contact's
 * integer Id.
 */
using System.Collections.Generic;
using Wintellect.Sterling.Database;
namespace DBPhoneTest.DataAccess.Sterling
{
	public class ItemDatabase : BaseDatabaseInstance
	{
		public override string Name => "ItemDatabase";

		protected override List<ITableDefinition> RegisterTables()
		{
			return new List<ITableDefinition>
			{
				CreateTableDefinition<Contact, int>((i) => i.Id)
			};
		}
	}
}
