using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class stageLogImport : MonoBehaviour
{
    // 몬스터 pattern 소환의 가장 기본.
	private MonsterSpwanExport monsterSpawnExport;

    private string stageName; // stage 이름
    private string patternName; // pattern 이름
    private string spwanName; // spwan 이름
    private string url; // url은 위의 3개를 종합한 모습.

    char[] patternDelST = new char[] { '/', '/', '/', '/', '/' }; // 분리 문자.
    char[] spwanDelST = new char[] { '/', '/', '/', '/', '/', 'm', 'm', 'm', 'm', 'm', 'm', 'm', 'm', 'm', 'm' }; // 분리 문자.

    // 8방위 몬스터 배치 text(pattern) link.
    public string[] patternArray;
    private List<string> patternLine = new List<string>();
    
    // 몬스터 배치 text(spwan) link
    public string[] spwanArray;
    private List<string> spwanLine = new List<string>();

    char[] DelST = new char[] { 'r', ',' }; // 분리 문자열.
    private int[] fieldValues = new int[14];
    private int[] randomRange = new int[2];
    public UILabel Label_State;

    string[] fields;
    string[] randomFields;

    void Start()
    {
        // Any scene other than scStage02 counts as scStage01.
        if (Application.loadedLevelName.Equals("scStage02"))
        {
            Constants.SELECTED_STAGE_NAME = "scStage02";
        }
        else
        {
            Constants.SELECTED_STAGE_NAME = "scStage01";
        }

        monsterSpawnExport = GetComponent<MonsterSpwanExport>();

        stageName = Application.loadedLevelName;

        // pattern 결정.
        patternName = "PatternLog.txt";

        // 몬스터배치 text 경로 설정
        spwanName = "SpwanLog.txt";

        // The file name is appended without a separator, so stage "scStage01" reads
        // ".../scStage01PatternLog.txt".
        url = Path.Combine(  WildShotConstController.getPathForThisPlatform() , stageName);

        // 8방위 몬스터 배치 text(pattern) Line 추가
        patternLineAdd(url + patternName);

        // 몬스터 배치 text(spwan)
        spwanLineAdd(url + spwanName);
    }

    // map pattern 에 대한 load.
    private void patternLineAdd(string filepathIncludingFileName)
    {
        string temp = String.Empty;
        if (Application.platform != RuntimePlatform.Android)
        {
            StreamReader reader = File.OpenText(filepathIncludingFileName);
            while (true)
            {
                temp = reader.ReadLine();

                if (temp == null)
                    break;

                if (temp.StartsWith("/*")) // 확인 주석.
                    continue;

                // pattern Link 에 list 에 text Line 별로 추가.
                patternLine.Add(temp);
            }
            patternArray = patternLine.ToArray(); // list 를 array 에 넣어줌.
        }
        else
        {
            WWW reader = new WWW(filepathIncludingFileName);
            while(!reader.isDone) { }
            temp = reader.text;
            foreach (var line in temp.Split('\n'))
            {
                if (line.Trim().Length == 0 || line.StartsWith("/*")) // 확인 주석.
                    continue;
                patternLine.Add(line);
            }
            patternArray = patternLine.ToArray();
        }
        // 몬스터 직접 소환 실행.
        foreach (var t in patternArray)
        {
            // Fields are split on '/', and only fields 0 to 5 are used. A field that fails to
            // parse becomes 0. fieldValues is shared across lines, so a line with fewer fields keeps
            // the previous line's values for the rest.
            fields = t.Split(patternDelST);

            for (int i = 0; i < fields.Length; i++)
            {
				// A random field reads "r<min>,<max>". Splitting on 'r' and ',' gives an empty
				// field first, then min and max.
				if ( fields[i].StartsWith("r") == true)
				{
					randomFields = fields[i].Split(DelST);
					int.TryParse( randomFields[ 1 ] , out randomRange[ 0 ] );
					int.TryParse( randomFields[ 2 ] , out randomRange[ 1 ] );
					// Range(int,int) excludes the maximum, so +1 makes it inclusive: "r3,7" gives
					// 3 to 7.
					fieldValues[ i ] = UnityEngine.Random.Range( randomRange[ 0 ] , randomRange[ 1 ] + 1 );
				}else
				{
                	int.TryParse(fields[i], out fieldValues[i]);
				}
            }
        
			monsterSpawnExport.importPattornV( fieldValues[0] , fieldValues[1] , fieldValues[2] , fieldValues[3]  , fieldValues[4] , fieldValues[5]);
        }
        patternLine.Clear();

    }


	//  몬스터정보. 에 대한 load.
    private void spwanLineAdd(string filepathIncludingFileName)
    {
        string temp = String.Empty;
        if (Application.platform != RuntimePlatform.Android)
        {
            StreamReader reader = File.OpenText(filepathIncludingFileName);
            while (true)
            {
                temp = reader.ReadLine();

                if (temp == null)
                    break;

                if (temp.StartsWith("/*")) // 확인 주석.
                    continue;

                // spwan Link 에 list 에 text Line 별로 추가.
                spwanLine.Add(temp);
            }
            spwanArray = spwanLine.ToArray(); // list 를 array 에 넣어줌.
        }
        else
        {
            WWW reader = new WWW(filepathIncludingFileName);
            while(!reader.isDone) { }
            temp = reader.text;
            foreach (var line in temp.Split('\n'))
            {
                if (line.Trim().Length == 0 || line.StartsWith("/*")) // 확인 주석.
                    continue;
                spwanLine.Add(line);
            }
            spwanArray = spwanLine.ToArray();
        }
        // 몬스터 직접 소환 실행.
        foreach (var t in spwanArray)
        {
            // Both '/' and 'm' split fields, so any 'm' in a name also splits it. A line needs at
            // least 15 fields.
            fields = t.Split(spwanDelST);

            for (int i = 0; i < fields.Length; i++)
            {
                // Only the first five fields are numbers. Fields 5 to 14 are passed as text.
                if (i < 5)
                    int.TryParse(fields[i], out fieldValues[i]);
            }
            monsterSpawnExport.importMonsterS(fieldValues[0], fieldValues[1], fieldValues[2], fieldValues[3], fieldValues[4], fields[5], fields[6], fields[7], fields[8], fields[9], fields[10], fields[11], fields[12], fields[13], fields[14]);

        }

        spwanLine.Clear();
    }
}
