/*
 * A plain data object with public id, Speed, demage, spriteName and pattern fields.
 */
namespace DTO
{
	public class BulletMetaInfo
	{
		public int id;
		public int Speed;
		public int demage;
		public string spriteName;
		public int pattern;
	}
}
