/*
 * Reads one bullet row from fixed column positions 0 through 15, keyed by id, instead of using a
 * running index.
 */
using UnityEngine;

[Config("id")]
public class BulletConfig:IConfig {
    public int id { get; private set; }
    public string effectStart;
    public string effectFly;
    public float speed; //子弹速度
    public float gravity; //子弹重力
    public string effectEnd;
    public string icon;
    public string res;
	//子弹大小比例 预制体上原始大小是1,乘以配表数值
	public float scale;
	public string hitBodyEffect;
	public string hitArmorEffect;
    //子弹打到兵身体上显示特效的位置
	public float HitPointY;
    //飞行结束命中之后的特效，会受到子弹缩放和旋转的影响
    public string HitFlyEndEffect;
    public int hitSound;
    //子弹飞行轨迹类型
    public int bulletTrack;
    //子弹结束随机偏移距离
    public int RandomPos;

    public void Init(string[] datas) {
        // Fixed indexes mean a new column must be appended at the end, or every later index must
        // be renumbered by hand.
        id = int.Parse(datas[0]);
        effectStart = datas[1];
        effectFly = datas[2];
        // speed goes through int.Parse, so decimal text throws; gravity, scale and HitPointY
        // accept decimals in the invariant culture.
        speed = int.Parse(datas[3]);
        gravity = float.Parse(datas[4], System.Globalization.CultureInfo.InvariantCulture);
        effectEnd = datas[5];
        icon = datas[6];
        res = datas[7];
		scale = float.Parse(datas[8], System.Globalization.CultureInfo.InvariantCulture);
		hitBodyEffect = datas[9];
		hitArmorEffect = datas[10];
        //特效显示位置配置
		HitPointY = float.Parse(datas[11], System.Globalization.CultureInfo.InvariantCulture);
        //飞行结束命中的配置
        HitFlyEndEffect = datas[12];
        hitSound = int.Parse(datas[13]);
        //子弹飞行轨迹类型
        bulletTrack = int.Parse(datas[14]);
        //子弹结束随机偏移距离
        RandomPos = int.Parse(datas[15]);
    }

}
