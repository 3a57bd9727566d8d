/*
 * Captures a 4×4 grid of orthographic views as PNG files. Pressing P moves the camera to the next
 * cell, and LateUpdate writes the frame whenever the current cell differs from the last one
 * written.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class UT_SnapShot : MonoBehaviour
{
	private const float m_fCamHeight = 20f;

	const int m_nParts=4;

	float	m_fPartWidth;
	float	m_fHalfPartWidth;

	float	m_fMaxX=50f;

	//保存位置
	Vector3[,]	m_SnapPos=new Vector3[4,4];
	
	int m_nCurR;
	int m_nCurC=-1;

	int m_nFinishedC=-1;
	int m_nFinishedR=-1;

	Texture2D	m_kText2D;

	void Start ()
	{
		//设置分辨率
		Screen.SetResolution(1024,1024,false);

		//设置渲染的宽和高
		m_kText2D=new Texture2D(1024,1024);

		//划分每一快的宽度
		m_fPartWidth=m_fMaxX/m_nParts;
		// Each cell is 50/4 = 12.5 units wide, and an orthographicSize of 6.25 shows one cell's
		// height. Cell [i,j] is centred at (i*12.5+6.25, 20, j*12.5+6.25).
		m_fHalfPartWidth=m_fPartWidth*0.5f;

		//设置射影相机的视口的大小
		camera.orthographicSize=m_fMaxX/m_nParts/2;
  	
		for(int i=0;i<m_nParts;i++)
		{
			for(int j=0;j<m_nParts;j++)
			{
				//计算每一块的坐标
				m_SnapPos[i,j]=new Vector3(i*m_fPartWidth+m_fHalfPartWidth,
			                         m_fCamHeight,
			                         j*m_fPartWidth+m_fHalfPartWidth);
			}
		}
	}

	IEnumerator	Snap( string strFile )
	{
		//添加一个延时,否则渲染贴图
		yield return new WaitForSeconds(0.2f);
		
		saveToPng(strFile);
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.P))
		{
			//先来截图第2行的角色
			if(m_nCurC<3)
			{
				// Columns run 0 to 3 before the row advances; starting at -1, the first press
				// selects cell [0,0].
				m_nCurC++;
			}
			else
			{
				m_nCurR++;
				m_nCurC=0;
			}

			if(m_nCurR>=m_nParts)
			{
				Debug.Log("finished!!!!");
			}

			//移动摄像机
			camera.transform.position=m_SnapPos[m_nCurR,m_nCurC];
		}
	}

	void	saveToPng( string strFile )
	{
		Application.CaptureScreenshot(strFile);
		Debug.Log(strFile);
	}

	void LateUpdate()
	{
		// The finished row starts at -1 against a current row of 0, so the first frame is captured
		// too. Each capture writes the ReadPixels PNG as a "_" file and also requests a
		// screenshot.
		if(m_nFinishedC!=m_nCurC||m_nFinishedR!=m_nCurR)
		{
			m_kText2D.ReadPixels(new Rect( 0.0f, 0.0f, 1024, 1024),0,0);
			m_kText2D.Apply();

			byte[] bytes = m_kText2D.EncodeToPNG();
			char[] Chars = System.Text.Encoding.ASCII.GetChars(bytes);

			//将每个角色的渲染图的二进制数据写入文件
			BinaryWriter sw = new BinaryWriter(File.Open("c:/png/"+(m_nCurR)+""+m_nCurC+"_.png", FileMode.Create));
			sw.Write(bytes);
			sw.Close();
			
			saveToPng("c:/png/"+(m_nCurR)+""+m_nCurC+".png");
			
			m_nFinishedC=m_nCurC;
			m_nFinishedR=m_nCurR;
		}
	}
}
