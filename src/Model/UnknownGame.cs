/*
 * A Game for entries whose install type is not recognised: it clears CanModify and CanDelete,
 * makes Add, Update and Delete throw UnsupportedException, and loads no details at all.
 */
namespace GameManager.Model
{
    /// <summary>
    /// 未知游戏类型,安装类型无法识别的游戏登记项,只读.
    /// </summary>
    public class UnknownGame : Game
    {
        public UnknownGame()
            :
            base()
        {
            CanModify = false;
            CanDelete = false;
        }

        public override void Add()
        {
            throw new Exception.UnsupportedException();
        }

        public override void Update()
        {
            throw new Exception.UnsupportedException();
        }

        public override void Delete()
        {
            throw new Exception.UnsupportedException();
        }

        public override void LoadDetailInfo()
        {
            // 未知类型的游戏没有可读取的细节信息.
        }
    }
}
