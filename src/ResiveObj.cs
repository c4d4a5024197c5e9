/*
 * A serializable pair that holds a receiver's name and ID as strings; it is set in the constructor
 * and can be changed through either property.
 */
using System;
using System.Web;

[Serializable]
public class ResiveObj {
	public ResiveObj(string reObj, string reObjID)
	{
		_reObj = reObj;
		_reObjID = reObjID;
	}

    #region Model
	private string _reObj;
	private string _reObjID;

	public string ReObj {
        set{ _reObj=value;}
        get{return _reObj;}
    }

    public string ReObjID {
        set{ _reObjID=value;}
        get{return _reObjID;}
    }

	#endregion Model

}
