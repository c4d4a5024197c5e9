// Stand-in for the MyWeb data list control: an ordinary DataList.
namespace MyWeb
{
	public class MyDataList : System.Web.UI.WebControls.DataList
	{
	}
}
