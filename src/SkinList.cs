/// <summary>
/// 服裝類別，順序與 LocalData.SkinName 相同。
/// </summary>
public enum SkinList
{
    飾品, 眉毛, 頭髮, 眼鏡, 口罩, 眼睛, 嘴巴, 耳朵, 手, 外套, 項鍊, 衣服, 褲子, 襪子, 身體, 髮後, 背後飾品, 背景
}
