using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using java.lang;
using java.util;
using data;
using game;
using main;
using surface;

namespace form
{
	// クエストの出発
	public partial class GameForm
	{
		// 一覧の select 番目のクエストに、前に集めた一行 (いなければ募集に応える冒険者) で出発する
		public void StartDungeonStart(int select)
		{
			UserData udat = apdat_.udat_;
			if (select < 0 || select >= apdat_.quests_.Size() || udat.IsSelectQuest())
			{
				return;
			}
			Quest quest = (Quest)apdat_.quests_.ElementAt(select);
			for (int i = udat.joinQuestList_.Size() - 1; i >= 0; i--)
			{
				if (apdat_.characterData_[((JInteger)udat.joinQuestList_.ElementAt(i)).IntValue()].state_ == 0)
				{
					udat.joinQuestList_.RemoveElementAt(i);
				}
			}
			if (udat.joinQuestList_.Size() == 0)
			{
				Vector list = udat.GetQuestCandidates();
				for (int i = 0; i < list.Size(); i++)
				{
					udat.joinQuestList_.AddElement(new JInteger(((CharacterData)list.ElementAt(i)).id_));	// 街にいなければ呼ぶ (UserData.Update_quest)
				}
			}
			if (udat.joinQuestList_.Size() == 0)
			{
				apdat_.AddPopupMessage(UserData.PUPID_QUEST_CONTINUE_NOT);
				return;
			}
			udat.SetSelectQuest(quest);
			Tenant dungeon = quest.GetDungeon();
			if (dungeon != null)
			{
				dungeon.ChangeState(Tenant.STATE_NORMAL);
			}
			for (int i = 0; i < apdat_.characterData_.Length; i++)
			{
				apdat_.characterData_[i].flag_ = BitUtil.Off(apdat_.characterData_[i].flag_, 2);
			}
			for (int i = 0; i < udat.joinQuestList_.Size(); i++)
			{
				CharacterData cd = apdat_.characterData_[((JInteger)udat.joinQuestList_.ElementAt(i)).IntValue()];
				cd.InitQuestParam();
				cd.comeBackMonth_ = 0;
				cd.flag_ = BitUtil.On(cd.flag_, 2);
			}
			apdat_.AddPopupMessage(dungeon != null ? UserData.PUPID_QUEST_START : UserData.PUPID_QUEST_MONSTER_START, quest.GetQuestData().GetName());
			udat.questActWeekNum_ = 0;
			ChangeState(0);
		}
	}
}
