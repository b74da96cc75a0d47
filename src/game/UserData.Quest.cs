using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using form;
using main;

namespace game
{
	// クエスト: 毎週の依頼、ダンジョンを建てる、中止
	public partial class UserData
	{
		const int QUEST_WAIT_MAX = 3;	// 受けられる依頼の数
		const int QUEST_WEEK_MAX = 8;	// この週数ごとに続けるか聞く
		SubForm continueForm_;			// クエスト継続 (閉じたら答えを見る)

		// 毎フレーム: 出発した一行で街にいない冒険者を呼ぶ (探索が始まるまで)、クエスト継続の答え。
		// 週の始め: 実行中なら QUEST_WEEK_MAX 週ごとに続けるか聞き、受けていない依頼が QUEST_WAIT_MAX より少なければ依頼を1つ出す
		public void Update_quest()
		{
			Tenant dungeon = IsSelectQuest() ? selectQuest_.GetDungeon() : null;
			for (int i = 0; dungeon != null && dungeon.dungeonCnt_ == 0 && i < joinQuestList_.Size(); i++) {
				int id = ((JInteger)joinQuestList_.ElementAt(i)).IntValue();
				bool here = !BitUtil.Check(apdat_.characterData_[id].flag_, 2);	// 一行から外れたか、街にいる
				for (int j = 0; j < apdat_.humans_.Size() && !here; j++) {
					here = ((Character2)apdat_.humans_.ElementAt(j)).charaDataId_ == id;
				}
				if (!here) {
					Character2 human = AppearHuman(Character2.GetHumanUniqueId(), id);
					human.AddCommandGoTenant(0);
					apdat_.humans_.AddElement(human);
					Regist_btmBarMsg(0, id);
				}
			}
			if (continueForm_ != null && !formMan_.forms_.Contains(continueForm_)) {
				if (continueForm_.result_ == 0 && IsSelectQuest()) {
					apdat_.SubMoney(continueForm_.value1_, 4);
					apdat_.AddPopupMessage(PUPID_QUEST_CONTINUE);
				} else if (IsSelectQuest()) {
					Quit_quest();
					apdat_.AddPopupMessage(PUPID_QUEST_CONTINUE_NOT);
				}
				continueForm_ = null;
			}
			if (monthCnt_ % (MONTH_FRAME / 4) != 0) {
				return;
			}
			if (IsSelectQuest() && ++questActWeekNum_ >= QUEST_WEEK_MAX && continueForm_ == null) {
				questActWeekNum_ = 0;
				continueForm_ = new SubForm(SubForm.TYPE_QUEST_CONTINUE);
				continueForm_.quest_ = selectQuest_;
				continueForm_.value1_ = selectQuest_.GetQuestData().cost_;
				apdat_.Push(continueForm_);
			}
			int num = 0;
			for (int i = 0; i < apdat_.quests_.Size(); i++) {
				if (apdat_.quests_.ElementAt(i) != selectQuest_) {
					num++;
				}
			}
			// 一覧が空ならダンジョン (最初の依頼はダンジョン: CAMERAMOVE_DUNGEON)、ほかは半々。
			// クエストポイントが QUEST_BOSS に届けば、ボス討伐が一覧にないうちは討伐 (GetStartQuest がボスを出す)
			bool boss = false;
			for (int i = 0; i < apdat_.quests_.Size(); i++) {
				boss |= BitUtil.Check(((Quest)apdat_.quests_.ElementAt(i)).GetQuestData().flag_, 2);
			}
			int type = apdat_.quests_.Size() == 0 ? 0 : questPoint_ >= QUEST_BOSS ? (boss ? 0 : 1) : GameUtil.Random(2);
			if (num < QUEST_WAIT_MAX && GenerateQuest(type) != null) {
				isExistNewQuest_ = true;
				if (type == 1) {
					apdat_.AddPopupMessage(PUPID_QUEST_MONSTER);
				}
			}
		}

		// 募集に応える冒険者 (CharacterData): 街にいて帰るところでない冒険者 (9人まで)、3人に足りなければ街にいない知っている冒険者
		public Vector GetQuestCandidates()
		{
			Vector list = new Vector();
			for (int i = 0; i < apdat_.humans_.Size() && list.Size() < 9; i++) {
				Character2 c = (Character2)apdat_.humans_.ElementAt(i);
				if (c.objType_ == 0 && !BitUtil.Check(c.flag_, Character2.FLG_GOHOME)) {
					list.AddElement(c.GetCharacterData());
				}
			}
			for (int i = 0; i < apdat_.characterData_.Length && list.Size() < 3; i++) {
				CharacterData cd = apdat_.characterData_[i];
				bool inTown = false;
				for (int j = 0; j < apdat_.humans_.Size() && !inTown; j++) {
					inTown = ((Character2)apdat_.humans_.ElementAt(j)).charaDataId_ == i;
				}
				if (cd.state_ != 0 && !inTown) {
					list.AddElement(cd);
				}
			}
			return list;
		}

		// クエストのダンジョンを address に建て、お宝と魔物を置く (建てられなければ null)
		public Tenant Proc_buildDungeon(QuestData questData, int treasureLv, int[] address)
		{
			Vector dungeons = TenantData.tenantData_dungeons;
			if (dungeons == null || dungeons.Size() == 0) {
				return null;
			}
			TenantData td = (TenantData)dungeons.ElementAt(GameUtil.Random(dungeons.Size()));
			int[][] cells = TenantData.SETMAPCHIP_ADDRESS[td.mapchipPattern_][0];
			for (int i = 0; i < cells.Length; i++) {
				int x = address[0] + cells[i][0], y = address[1] + cells[i][1];
				if (!Map.IsInMap(x, y) || Map.IsInTown(x, y) || apdat_.mapchip_[y][x].state_ != Mapchip.STATE_PLAIN) {
					td = (TenantData)dungeons.FirstElement();	// 入らなければ1マスのダンジョン
					break;
				}
			}
			Tenant dungeon = TenantData.Build(address, td.id_, 0, true, false);
			dungeon.treasureLv_ = treasureLv;
			// 採掘リスト {探索率, 0 お宝/1 魔物, 状態, カウント, 種類/-, ID/体力}
			int[][] items = GetQuestItemList(treasureLv, 2 + treasureLv / 3, questData.type_);
			int monsterNum = 1 + treasureLv / 4;
			int n = items.Length + monsterNum;
			for (int i = 0, k = 0; i < n; i++) {
				int req = 10 + 80 * i / n + GameUtil.Random(80 / n);
				if (k < items.Length && (i % 2 == 0 || monsterNum == 0)) {
					dungeon.dungeonObjList_.AddElement(new int[] { req, 0, 0, 0, items[k][0], items[k][1] });
					k++;
				} else {
					dungeon.dungeonObjList_.AddElement(new int[] { req, 1, 0, 0, 0, 2 + treasureLv / 3 });
					monsterNum--;
				}
			}
			apdat_.map_.UpdateMapchipId();
			return dungeon;
		}

		// 実行中のクエストをやめる: 一行を街へ戻し、クエストとダンジョンをなくす
		public void Quit_quest()
		{
			Quest quest = selectQuest_;
			if (quest == null) {
				return;
			}
			int[] adr = quest.address_;
			Tenant dungeon = quest.GetDungeon();
			for (int i = 0; i < apdat_.humans_.Size(); i++) {
				Character2 c = (Character2)apdat_.humans_.ElementAt(i);
				if (!BitUtil.Check(c.GetCharacterData().flag_, 2) || c.useTenant_[0] != adr[0] || c.useTenant_[1] != adr[1]) {
					continue;
				}
				if (dungeon != null) {
					dungeon.RemoveTenantUseHuman(c);
				}
				c.flag_ = BitUtil.Off(c.flag_, 33);
				c.ClearScript();
				c.ResetRouteData();
				c.ChangeState(0);
				c.AddCommandWait(i * 5);
				c.AddCommandGoTenant(0);
			}
			Quest.EndSelectQuest();
			if (dungeon != null) {
				TenantData.DestructTenant(dungeon.baseAddress_, true);
				apdat_.map_.UpdateMapchipId();
			}
		}
	}
}
