/*
 * Serializable plain classes for storing transforms. Vector holds four floats and an optional
 * name. WTransform copies a Transform's local position, local rotation (as the quaternion's x, y,
 * z and w) and local scale into three Vectors.
 */
using UnityEngine;
using System;

[Serializable]
public class Vector
{

	private float _x;
	private float _y;
	private float _z;
	private float _w;

	private string _name;


	/// <summary>
	/// w defaults to 1, so a default Vector read as a quaternion is the identity rotation.
	/// </summary>
	public Vector()
	{
		_x = 0;
		_y = 0;
		_z = 0;
		_w = 1;
	}

	/// <summary>
	/// The three-float constructors leave _w at 0 and _name at null.
	/// </summary>
	public Vector(float x, float y, float z)
	{
		_x = x;
		_y = y;
		_z = z;
	}

	public Vector(float x, float y, float z, float w)
	{
		_x = x;
		_y = y;
		_z = z;
		_w = w;
	}

	public Vector(string name, float x, float y, float z)
	{
		_name = name;
		_x = x;
		_y = y;
		_z = z;
	}

	public float X
	{
		get
		{
			return _x;
		}
		set
		{
			_x = value;
		}
	}

	public float Y
	{
		get
		{
			return _y;
		}
		set
		{
			_y = value;
		}
	}

	public float Z
	{
		get
		{
			return _z;
		}
		set
		{
			_z = value;
		}
	}

	public float W
	{
		get
		{
			return _w;
		}
		set
		{
			_w = value;
		}
	}

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}
}



[Serializable]
public class WTransform
{
	private Vector _position;
	private Vector _rotation;
	private Vector _scale;


	/// <summary>
	/// Every part here is (0,0,0,1), so the default scale is zero.
	/// </summary>
	public WTransform()
	{
		_position = new Vector();
		_rotation = new Vector();
		_scale = new Vector();
	}

	/// <summary>
	/// Copies local values, relative to the parent, not world values.
	/// </summary>
	public WTransform(Transform source)
	{
		_position = new Vector(source.localPosition.x, source.localPosition.y, source.localPosition.z);
		_rotation = new Vector(source.localRotation.x, source.localRotation.y, source.localRotation.z, source.localRotation.w);
		_scale = new Vector(source.localScale.x, source.localScale.y, source.localScale.z);

	}

	/// <summary>
	/// Same copy as the Transform constructor, read through the object's transform.
	/// </summary>
	public WTransform(GameObject source)
	{
		_position = new Vector(source.transform.localPosition.x, source.transform.localPosition.y, source.transform.localPosition.z);
		_rotation = new Vector(source.transform.localRotation.x, source.transform.localRotation.y, source.transform.localRotation.z, source.transform.localRotation.w);
		_scale = new Vector(source.transform.localScale.x, source.transform.localScale.y, source.transform.localScale.z);

	}

	public Vector Positon
	{
		get
		{
			return _position;
		}
		set
		{
			_position = value;
		}
	}

	public Vector Rotation
	{
		get
		{
			return _rotation;
		}
		set
		{
			_rotation = value;
		}
	}

	public Vector Scale
	{
		get
		{
			return _scale;
		}
		set
		{
			_scale = value;
		}
	}

}
