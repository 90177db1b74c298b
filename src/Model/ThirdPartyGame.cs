/*
 * A CustomGame variant that keeps the base's loading and delete behaviour, turns all five
 * modification flags off, and makes Add and Update throw UnsupportedException.
 */
namespace GameManager.Model
{
    /// <summary>
    /// 第三方游戏类型,由其它安装程序以自己的游戏描述文件登记的游戏.
    /// </summary>
    /// <remarks>
    /// 描述文件和启动项的读取与自定义游戏相同,删除时同样注销登记,但不能修改.
    /// </remarks>
    public class ThirdPartyGame : CustomGame
    {
        public ThirdPartyGame()
            :
            base()
        {
            CanModify = false;
            CanModifyPerformanceRating = false;
            CanModifyRatingInfo = false;
            CanModifyVersion = false;
            CanModifyUserScope = false;
        }

        public override void Add()
        {
            throw new Exception.UnsupportedException();
        }

        public override void Update()
        {
            throw new Exception.UnsupportedException();
        }
    }
}
