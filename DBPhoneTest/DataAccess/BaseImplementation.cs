/*
 * Shared base for the backends, whose NewRandomContact builds a Contact with the given Id, the
 * current time and a fresh GUID string in every text field.
 */
using System;
namespace DBPhoneTest.DataAccess
{
	public class BaseImplementation
	{
		protected static Contact NewRandomContact(int id)
		{
			return new Contact
			{
				CreatedDate = DateTime.Now,
				Description = Guid
				.NewGuid()
				.ToString(),
				Id = id,
				Name = Guid
				.NewGuid()
				.ToString(),
				Test1 = Guid
				.NewGuid()
				.ToString(),
				Test2 = Guid
				.NewGuid()
				.ToString(),
				Test3 = Guid
				.NewGuid()
				.ToString(),
			};
		}
	}
}
