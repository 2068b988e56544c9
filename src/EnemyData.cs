/// <summary>
/// Holds one integer type code, which is set when the object is constructed.
/// </summary>
public class EnemyData 
{

	public int type;
	

	public EnemyData(int pType)
	{
		this.type = pType;
	}
}
