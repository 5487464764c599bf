/*
 * Holds one revision row: an item ID, a No2 value, a description and a decimal total, each a plain
 * field behind a get/set property with no checks.
 */
namespace TorlaNix.Models.Revision
{
    public class RevisionLineViewModel
    {
		string itemId;
		string no2;
		string description;
		decimal total;
        
		public string ItemId{
			get{ return itemId; }
			set{ itemId = value; }
		}
		
		public string No2{
			get{ return no2; }
			set{ no2 = value; }
		}
		
		public string Description{
			get{ return description; }
			set{ description = value; }
		}
		
		public decimal Total{
			get{ return total; }
			set{ total = value; }
		}
        
    }
}
